/// <summary>
/// Types of ads.
/// </summary>
public enum TypesOfAds 
{
    /// <summary>
    /// INTERSTITIAL is 0 and so is the default ad type.
    /// </summary>
    INTERSTITIAL = 0,	// At the end of a nice game, cover the whole screen and play audio
    PRESTITIAL = 1,     // Pre game        
}    
