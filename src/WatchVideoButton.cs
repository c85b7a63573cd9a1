/*
 * On click, starts the rewarded video, applies the game controller's bonus when a controller
 * exists, and hides the standalone watch-videos popup.
 */
using UnityEngine;

public class WatchVideoButton : MonoBehaviour {

    void OnClick () {
        AdsWrapper.ShowVideoRewards ();
        Set2xReward ();
        WatchVideosPopupStandalone watchVideos = ConnectionlessPopupManager.GetWindow<WatchVideosPopupStandalone>();
        NGUITools.SetActive( watchVideos.gameObject, false);
    }

    void Set2xReward()
    {
        // Unity's bool test on the instance skips the bonus when no controller is present.
        if (GameController.Instance)
        {
            GameController.Instance.ApplyBonus();
        }
    }
}
