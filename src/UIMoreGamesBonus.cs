/*
 * Drives the daily more-games bonus panel, which shows the bonus and install ratios and lets the
 * player collect the bonus or go install more games. It subscribes to
 * MoreGamesBonusManager.refreshRatio so its labels update whenever a refresh finishes. Each enable
 * triggers a refresh, and the panel hides itself at once if the collect interval has not elapsed.
 */
using UnityEngine;

using pririto.plugins;


public class UIMoreGamesBonus : MonoBehaviour
{
    public UILabel amountLabel;
    public UILabel installedLabel;
    public GameObject collectButton;
    public GameObject increaseButton;

    public TweenScale tweenScale;
    public TweenAlpha tweenAlpha;

    private bool registeredEvent = false;
    private bool clickIncrementBonus = false;

    void OnEnable()
    {
        // Keeps the handlers from being added again on every enable; the refresh handler is
        // removed only in OnDestroy.
        if (!registeredEvent)
        {
            registeredEvent = true;
            UIEventListener.Get(collectButton).onClick += CollectButtonClick;
            UIEventListener.Get(increaseButton).onClick += IncreaseBonusButtonClick;
            MoreGamesBonusManager.refreshRatio += Refresh;
        }
        MoreGamesBonusManager.Instance.OpportuneRefresh();

        // Hides the panel when the daily gate is closed, after starting the refresh.
        if (!MoreGamesBonusManager.CanCollect)
            NGUITools.SetActive(gameObject, false);
    }

    void OnDisable()
    {
        // Resets both tweens and the coin effect, so the next enable starts from the initial look.
        tweenScale.Reset ();
        tweenScale.enabled = false;
        
        tweenAlpha.Reset ();
        tweenAlpha.enabled = false;

        coinAnimaion.SetActive(false);
        clickIncrementBonus = false;
    }

    void OnDestroy()
    {
        MoreGamesBonusManager.refreshRatio -= Refresh;
    }

    public void Refresh()
    {
        amountLabel.text = MoreGamesBonusManager.BonusRatioString;
        installedLabel.text = MoreGamesBonusManager.GamesInstalledRatio;

        // The increase button is shown until every listed game is installed.
        NGUITools.SetActive(increaseButton, !MoreGamesBonusManager.AllInstalled);
    }

    public GameObject coinAnimaion;
    void PlayCoinEffect()
    {
        NGUITools.SetActive(coinAnimaion, true);
    }

    void ManagerAwardPlayer()
    {
        MoreGamesBonusManager.AwardPlayer();
    }

    void ShutOff()
    {
        NGUITools.SetActive(gameObject, false);
    }

    void CloseObject()
    {
        // Drops any pending Invoke calls, then deactivates the panel after the scale tween's delay
        // plus duration.
        CancelInvoke();
        tweenScale.Play(true);
        tweenAlpha.Play(true);
        Invoke("ShutOff", tweenScale.duration + tweenScale.delay);
    }

    public void CollectButtonClick(GameObject sender)
    {
        if (MoreGamesBonusManager.CanCollect)
        {
            // Closing the gate first stamps and saves the collect time, so a second click fails
            // the check above.
            MoreGamesBonusManager.CanCollect = false;
            
            CancelInvoke();
            bool hasReward = MoreGamesBonusManager.GetTotalBonus() > 0;
            if (hasReward)
                PlayCoinEffect();

            // With a reward: coin effect now, payment at 2.0 s, close at 2.5 s. Without one, the
            // panel closes after 0.1 s.
            if (hasReward) Invoke("ManagerAwardPlayer", 2.0f);
            Invoke("CloseObject", hasReward ? 2.5f : 0.1f);

            clickIncrementBonus = false;
        }
    }

    public void IncreaseBonusButtonClick(GameObject sender)
    {
        MoreGamesBonusManager.Instance.GoIncreaseBonus();
        clickIncrementBonus = true;
        CloseObject();
    }

    void TryShowWatchVideos()
    {
        // Offers the video popup only to non-purchasers who have WATCH VIDEOS unlocked.
        if (!AdsWrapper.IsPurchaser() && FeatureLocker.IsFeatureUnlocked("WATCH VIDEOS",3))
        {
            ConnectionlessPopupManager.EnableWindow<WatchVideosPopupStandalone>(128, true);
        }
    }
}
