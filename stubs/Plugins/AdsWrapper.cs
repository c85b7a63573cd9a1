// Stand-in for the ads SDK wrapper: ads show nothing; interstitial requests are counted.
public class AdsWrapper
{
	public static int interstitialRequests;

	public static void ShowInterstitial(InterstitialContext context)
	{
		interstitialRequests++;
		UnityEngine.Debug.Log("Interstitial requested: " + context);
	}
}
