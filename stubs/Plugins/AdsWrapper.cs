// Stand-in for the ads SDK wrapper: ads show nothing; interstitial requests are counted and
// video requests end at once.
public class AdsWrapper
{
	public static int interstitialRequests;

	public static bool initialized = true;
	public static int gamesPlayed;
	public static int GamesToShowInterstitials = 3;
	public static int videoRewardsCount;

	// The QA overrides: which network is forced, and whether ads show whatever the rules say.
	static bool adsForced;
	static bool videosForced;
	static string forcedNetwork = string.Empty;

	public static bool AdsHacked()
	{
		return adsForced || videosForced;
	}

	public static void ForceAdsToShow()
	{
		adsForced = true;
	}

	public static void ForceVideoAdsToShow()
	{
		videosForced = true;
	}

	public static void RestoreAdsLogic()
	{
		adsForced = false;
		videosForced = false;
	}

	public static bool ApplovinForced()
	{
		return forcedNetwork == "applovin";
	}

	public static bool ChartboostForced()
	{
		return forcedNetwork == "chartboost";
	}

	public static void ForceApplovinOnly()
	{
		forcedNetwork = "applovin";
	}

	public static void ForceChartboostOnly()
	{
		forcedNetwork = "chartboost";
	}

	public static void RestoreApplovinLogic()
	{
		forcedNetwork = string.Empty;
	}

	public static void RestoreChartboostLogic()
	{
		forcedNetwork = string.Empty;
	}

	/// <summary>Ads show to a player who sees interstitials, or when QA forces them.</summary>
	public static bool CanShowAds()
	{
		return adsForced || InterstitialAdsEnabled();
	}

	/// <summary>Out-of-credits interstitials follow the same rule.</summary>
	public static bool InterstitialOOCEnabled()
	{
		return CanShowAds();
	}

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
		videoRewardsCount++;
		UnityEngine.Debug.Log("Video reward requested");
	}

	public static void ShowInterstitial(InterstitialContext context)
	{
		interstitialRequests++;
		UnityEngine.Debug.Log("Interstitial requested: " + context);
	}
}
