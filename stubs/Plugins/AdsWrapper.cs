// Stand-in for the ads SDK wrapper: ads show nothing; interstitial requests are counted.
public class AdsWrapper
{
	public static int interstitialRequests;

	/// <summary>A player who has bought something sees fewer ads.</summary>
	public static bool IsPurchaser()
	{
		return App.Player.TotalPurchase > 0;
	}

	public static void ShowInterstitial(InterstitialContext context)
	{
		interstitialRequests++;
		UnityEngine.Debug.Log("Interstitial requested: " + context);
	}
}
