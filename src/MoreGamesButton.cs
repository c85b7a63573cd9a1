/*
 * Opens the more-games popup on click after refreshing install counts. It passes along whether the
 * bonus-collect popup was shown before, a flag it learns from a notification and keeps statically.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour
{
    static private bool bonusPopupIsShown = false;
    void Awake()
    {
        MoreGamesBonusManager.Instance.OpportuneRefresh();
        NotificationCenter.DefaultCenter.AddObserver(this, "BonusCollectShownPreviously");
    }

    void OnClick()
    {
        MoreGamesBonusManager.Instance.OpportuneRefresh();
        ConnectionlessPopupManager.EnableWindow<MoreGamesPopup>().showFromBonusCollect = bonusPopupIsShown;
    }

    void BonusCollectShownPreviously (Notification n)
    {
        bonusPopupIsShown = (bool)n.data["ShownPopup"];
    }
}
