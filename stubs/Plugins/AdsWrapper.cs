// Stand-in for the ads SDK wrapper: ads show nothing; interstitial requests are counted and
// video requests end at once.
public class AdsWrapper
{
	public static int interstitialRequests;

	/// <summary>A player who has bought something sees fewer ads.</summary>
	public static bool IsPurchaser()
	{
		return App.Player.TotalPurchase > 0;
	}

	/// <summary>Interstitials run until the player buys remove-ads.</summary>
	public static bool InterstitialAdsEnabled()
	{
		return App.Player.no_ads < 2;
	}

	/// <summary>A rewarded video is always at hand; it ends as soon as it starts.</summary>
	public static bool VideoRewardsAvailable()
	{
		return true;
	}

	public static int videoRequests;

	/// <summary>The video ends as soon as it starts.</summary>
	public static void ShowVideoRewards()
	{
		videoRequests++;
		UnityEngine.Debug.Log("Video reward requested");
	}

	public static void ShowInterstitial(InterstitialContext context)
	{
		interstitialRequests++;
		UnityEngine.Debug.Log("Interstitial requested: " + context);
	}
}
