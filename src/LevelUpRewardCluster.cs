/*
 * A level-up reward panel that, each time it is enabled, fills in the club points and the credit
 * bonus, then shows the coin stack animation after coinstackDelay. Credits are added to the player
 * only when FirstCoinHasReachedDestination is called. That call also posts UpdatePlayerStats, so
 * listeners such as Scrapbook refresh their labels.
 */
using UnityEngine;

public class LevelUpRewardCluster : MonoBehaviour 
{
    public GeneralCoinStackManager coinStackManager;

    public CountUpLabelFromSlots rewardCountUpLabel;
    public CountUpLabelFromSlots levelUpGainedClubPoints;

    [HideInInspector]
    public float currentReward;
    [HideInInspector]
    public int currentPowerupReward;

    public float coinstackDelay = 0.5f;
    public float windowCloseDelay = 1f;

    public void Init()
    {
        levelUpGainedClubPoints.ForceSetTextEnable();
        rewardCountUpLabel.ForceSetTextEnable();

        // Pending invokes are cancelled first, so a quick re-enable schedules only one
        // PlayCoinStack.
        CancelInvoke();
		Invoke ("PlayCoinStack", coinstackDelay);

      
        var clubPoints = ClubManager.ClubPointsEarned_LevelUp;

        levelUpGainedClubPoints.SetText(clubPoints);
        
        int dualMultIfIsActive = SpecialsManager.IsActive(SpecialsManager.double_levelup_reward) ? 2 : 1;
        currentReward = Economy.getLevelCreditBonus();
        
        rewardCountUpLabel.SetText(currentReward);
        // Only the powerup reward is doubled here; for example, a bonus of 3 with the double
        // special active gives 6.
        currentPowerupReward = (int) (Economy.levelPowerupBonus) * dualMultIfIsActive;
    }

    private void PlayCoinStack()
    {
        NGUITools.SetActive(coinStackManager.gameObject, true);
        coinStackManager.PlayDefaultStackAnimation();
    }

    void OnEnable()
    {

        Init();
    }


     

    public void FirstCoinHasReachedDestination()
    {
		App.Player.AddCredits((int)currentReward);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
         
    }
}
