/// <summary>
/// Advertising interstitial context.
/// </summary>
public enum InterstitialContext
{
    /// <summary>
    /// VPokerApp passes EXTERNAL_FEATURE both on quit and when the ad prompt closes.
    /// </summary>
    MAIN_LOOP = 0,        // Going back and forth into app activity   
    EXTERNAL_FEATURE = 1, // When out of the app for feedback, facebook, etc    
    OOCFLOW = 2,          // Out of credits flow   
}
