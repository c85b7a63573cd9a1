using UnityEngine;

public class LevelupPopup : MonoBehaviour
{
    [SerializeField] private UILabel levelLabel;

    /// <summary>
    /// Per-instance flag, so it lasts as long as this popup object.
    /// </summary>
    private bool hasShownClubsIntroThisSession;
    
    private void OnEnable()
    {
        levelLabel.text = App.Player.level.ToString();
        
        PostLevelUpCheck();
    }

    private void CallAfterAnimation()
    {
    }
    
    // ------------------------------------------------
    
    private void PostLevelUpCheck()
    {
        // Runs on every enable, i.e. once per level-up shown.
        ClubManager.contribute(ClubManager.ClubPointsEarned_LevelUp, ContributionCondition.LEVEL_UP, false);

        if (App.Player.level == 5)
        {
            ConnectionlessPopupManager.EnableWindow<Level5Award>(0);
        }

        // check to show clubs intro
        if (!hasShownClubsIntroThisSession)
        {
            // Level 11 is used when FeatureLocker is missing or has no "CLUBS" entry.
            int clubUnlockLevel = 11;
            // check the unlock level
            if (null != FeatureLocker.Instance)
            {
                FeatureLocker.LockedFeature feature = FeatureLocker.Instance.GetFeatureFromName("CLUBS");
                if (feature != null)
                {
                    clubUnlockLevel = feature.unlockLevel;
                }
            }
            
            // check to see if we are at the right level
            if (App.Player.level == clubUnlockLevel)
            {
                hasShownClubsIntroThisSession = true;
                return;
            }
        }
        
        // congrats them on getting to update profile/setup a screenname
        if (FeatureLocker.IsFeatureUnlocked("UPDATE PROFILE", 12))
        {
            // at this level I should give an update profile notice....
            if (App.Player.Properties.profile_name == "Player")
            {
                ConnectionlessPopupManager.EnableWindow<UpdateProfilePopup>(5);
            }
        }
    }
}
