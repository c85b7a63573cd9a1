/*
 * Handles the remove-ads purchase by claiming only the id configured as noAdsUpgrade. It stores
 * the flag in PlayerPrefs and on the player, updates the purchase totals, and requests a server
 * data flush. It then raises a static event and shows a thank-you prompt. Static helpers read the
 * stored flag and decide whether the player sees ads.
 */
using UnityEngine;
using System;

public class RemoveAdsPurchasedHandler : SpecialPurchaseHandler {

	private static string noAdsKey = "player_no_ads";

	private bool initialized;

	public static event EventHandler RemoveAdsPurchased;
		
	#region implemented abstract members of SpecialPurchaseHandler
	
	public override void HandlePurchase (string id)
	{
		Debug.Log("PURCHASED NO ADS");
		
		// A stored value of 2 means purchased, since PurchasedRemoveAds treats anything above 1 as
		// true and a missing key as 0.
		PlayerPrefs.SetInt(noAdsKey, 2);
		PlayerPrefs.Save();
		
		App.Player.no_ads = 2;
		App.Player.MaxItemPurchased = "removeads1";
		App.Player.TotalPurchase+=2.99f;
		
		ServerHandler.Instance.RequestDataFlush(false);
		
		RaiseRemoveAdsPurchased();
		
		StoreController.GetInstance().ShowNotification("remove_ads_thank_you", PromptType.OK);
	}
	public override string PackageId {
		get {
			return App.Config.Key("noAdsUpgrade");
		}
	}
	public override bool CanHandlePurchase(string id)
	{
		return id == PackageId;
	}
	#endregion
	public static bool PurchasedRemoveAds {
		get{
			return PlayerPrefs.GetInt(noAdsKey, 0) > 1;
		}
		set{
			PlayerPrefs.SetInt(noAdsKey, value? 2 : 0);
		}
	}

	public static bool PlayerSeesAds
	{
		get
		{
			// This returns false before storage exists or while the ADS feature is locked;
			// otherwise the interstitial setting decides.
			if (App.Storage == null)
			{
				return false;
			}

			if (!FeatureLocker.IsFeatureUnlocked(Featurelocked.ADS))
			{
				return false;
			}

			return AdsWrapper.InterstitialAdsEnabled();
		}
	}

	void Awake(){
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
	}

	void OnDataReady(){
		Initialize();
	}

	void Initialize() {
		if (initialized) {
			return;
		}
		initialized = true;
	}

	void RaiseRemoveAdsPurchased() {
		EventHandler handler = RemoveAdsPurchased;
		if (handler != null) {
			handler(this, EventArgs.Empty);
		}
	}

}
