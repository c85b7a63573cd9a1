/*
 * Drives the store end to end through the test host. Each test first calls StartStore, which
 * builds the app, its windows and the store and lets one frame pass, then acts through clicks,
 * notifications or CompletePurchaseForTest. It checks player state, labels and windows afterwards.
 * The tests assume a new player starts with 1000 credits and no purchases, and that a purchase
 * made through the store UI is refused by billing unless CompletePurchaseForTest is used.
 */
using System;
using pririto.plugins;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	StoreViewUI store;

	/// <summary>
	/// Runs the setup in the order the store needs: app first, then the windows the store relies
	/// on, then the store itself. The frame step lets the store UI lay out its tiles before a test
	/// reads them.
	/// </summary>
	void StartStore()
	{
		StartApp(VPokerApp.GameNames.VideoPoker);
		Program.BuildWindows();
		Program.BuildStore();
		store = StoreViewUI.GetInstance();
		Host.Step(Host.FrameSeconds);
	}

	/// <summary>
	/// GetComponentsInChildren without an argument skips inactive children, so only the tiles of
	/// the visible tab are returned.
	/// </summary>
	StoreItemButton[] Tiles()
	{
		return store.itemGrid.GetComponentsInChildren<StoreItemButton>();
	}

	/// <summary>
	/// GameObject.Find only sees active objects, so it is used only for the manager; transform.Find
	/// also finds an inactive child, which the failure window is until a purchase fails.
	/// </summary>
	GameObject FailedWindow()
	{
		return GameObject.Find("SpecialPurchaseManager").transform.Find("PurchaseFailedWindow").gameObject;
	}

	ItemsGrantedWindow Granted()
	{
		return UnityEngine.Object.FindObjectOfType<ItemsGrantedWindow>();
	}

	[Fact]
	public void StoreButtonOpensItsTabWithTheCataloguePricesAndVipBonus()
	{
		StartStore();
		GameObject button = GameObject.Find("StoreButton");
		// The button opens the tab set in its category field, so the field is set before the
		// click.
		button.GetComponent<ButtonOpenStore>().category = Consumable.keys;

		Host.Click(button);
		Host.Step(Host.FrameSeconds);

		Assert.True(store.gameObject.activeSelf);
		Assert.Equal(Consumable.keys, store.currentTab);
		Assert.Contains(Events.BUY_BUTTON, App.Tracker.tracked);
		StoreItemButton[] keys = Tiles();
		Assert.Equal(5, keys.Length);
		Assert.Equal("$4.99", keys[0].salePriceLabel.text);

		store.currentTab = Consumable.credits;
		store.RefreshTabs();
		Host.Step(Host.FrameSeconds);
		StoreItemButton first = Tiles()[0];
		// The tile label is expected to show the 2000 base amount plus the VIP bonus for it: 2000
		// + 4000 = 6000, formatted with a thousands separator.
		decimal withVip = 2000 + VipHandler.Instance.GetAdditionalAmountByAmount(2000);
		Assert.Equal(6000m, withVip);
		Assert.Equal("6,000", first.itemDisplay.valueLabel.text);
		Assert.Equal("$1.99", first.salePriceLabel.text);
	}

	[Fact]
	public void BuyingAPackIsRefusedByBillingAndShowsTheFailureWindow()
	{
		StartStore();
		// The second argument is passed through as given; the tests only need the credits tab to
		// be open.
		StoreController.GetInstance().ShowBuyWindow(Consumable.credits, "none");
		Host.Step(Host.FrameSeconds);

		// Tile 1 is clicked without any purchase completion, so billing refuses it. Credits must
		// stay at the starting 1000 and TotalPurchase at 0.
		Host.Click(Tiles()[1].gameObject);

		Assert.True(FailedWindow().activeSelf);
		Assert.Equal(1000m, App.Player.credits);
		Assert.Equal(0f, App.Player.TotalPurchase);
	}

	[Fact]
	public void CompletedPurchaseGrantsThePackWithVipAndCountsIt()
	{
		StartStore();
		int notified = 0;
		GameObject listener = new GameObject("listener");
		// NotificationCenter calls the named method on the observer, so PurchaseListener.count
		// counts how many times the completion is posted.
		NotificationCenter.DefaultCenter.AddObserver(listener.AddComponent<PurchaseListener>(), "OnPurchaseCompleted");

		// CompletePurchaseForTest takes the place of billing. For this pack credits are expected
		// to rise by 11000 at once, with 4.99 recorded as both total and last price.
		App.Purchases.CompletePurchaseForTest("vpoker_credits2");

		Assert.Equal(1000m + 11000, App.Player.credits);
		Assert.True(App.Player.VipPonts > 0);
		Assert.Equal(4.99f, App.Player.TotalPurchase);
		Assert.Equal(4.99f, App.Player.LastPurchasePrice);
		Assert.Equal(1, listener.GetComponent<PurchaseListener>().count);
		Assert.Equal("+5500", GameObject.Find("GrantedCredits").GetComponent<UILabel>().text);
		Assert.True(GameObject.Find("GrantedVip") != null);

		// Collecting adds the 5500 shown in the granted window on top of the 11000 already added.
		Host.Click(GameObject.Find("CollectButton"));
		Assert.Equal(1000m + 11000 + 5500, App.Player.credits);

		// A bundle is expected to start a timed sale, add exactly one egg and show the keys it
		// grants.
		App.Purchases.CompletePurchaseForTest("vpoker_bundle6");
		Assert.True(MonoSingletonSelfGenerating<TimedSalesHandler>.Instance.IsTimedSaleActive());
		Assert.Single(App.Player.Properties.Eggs);
		Assert.Equal("+8", GameObject.Find("GrantedKeys").GetComponent<UILabel>().text);
		notified++;
	}

	/// <summary>
	/// Observer that counts each OnPurchaseCompleted post it receives.
	/// </summary>
	class PurchaseListener : MonoBehaviour
	{
		public int count;

		void OnPurchaseCompleted()
		{
			count++;
		}
	}

	[Fact]
	public void FreePackageIsRedeemedLocally()
	{
		StartStore();
		GameObject listener = new GameObject("listener");
		NotificationCenter.DefaultCenter.AddObserver(listener.AddComponent<FreeListener>(), "BackupFreeRedeemed");
		// Builds a tile from the store prefab by hand, because the free package is not in the
		// catalogue the store loads.
		StoreItemButton tile = ((GameObject)UnityEngine.Object.Instantiate(store.tilePrefab.gameObject)).GetComponent<StoreItemButton>();
		tile.gameObject.SetActive(true);
		PurchaseModel free = new PurchaseModel();
		free.Id = "FREE_PACKAGE_1";
		free.Credits = 500;
		free.PurchaseType = Consumable.credits;
		tile.Setup(free);
		// A FREE_PACKAGE id is expected to switch the tile to its free display instead of a price.
		Assert.True(tile.freeDisplay.activeSelf);

		Host.Click(tile.gameObject);

		// The 500 credits are granted without billing (1000 + 500), and BackupFreeRedeemed is
		// posted.
		Assert.Equal(1500m, App.Player.credits);
		Assert.True(listener.GetComponent<FreeListener>().redeemed);
	}

	class FreeListener : MonoBehaviour
	{
		public bool redeemed;

		void BackupFreeRedeemed()
		{
			redeemed = true;
		}
	}

	[Fact]
	public void RemoveAdsIsRefusedUnpaidAndWhenCompletedHidesTheAdsObjects()
	{
		StartStore();
		FeatureLocker locker = new GameObject("FeatureLocker").AddComponent<FeatureLocker>();
		// Locking ads behind level 1 and then stepping a frame lets the locker apply its list
		// before the ads objects are created.
		locker.featureList.Add(new FeatureLocker.LockedFeature { featureName = Featurelocked.ADS, unlockLevel = 1 });
		Host.Step(Host.FrameSeconds);
		GameObject adsOnly = new GameObject("adsOnly");
		adsOnly.AddComponent<DisableOnNoAds>();
		GameObject noAdsOnly = new GameObject("noAdsOnly");
		noAdsOnly.AddComponent<EnableOnNoAds>();
		// DisableOnNoAds and EnableOnNoAds need a frame to register before the no-ads state
		// changes.
		Host.Step(Host.FrameSeconds);
		GameObject button = new GameObject("NoAdsButton");
		button.AddComponent<NoAdsPopupButton>();

		Host.Click(button);
		Assert.False(RemoveAdsPurchasedHandler.PurchasedRemoveAds);
		Assert.True(FailedWindow().activeSelf);

		// Completing the no-ads upgrade is expected to set no_ads to 2, hide ads-only objects,
		// stop interstitials and add its 2.99 price.
		App.Purchases.CompletePurchaseForTest(App.Config.Key("noAdsUpgrade"));

		Assert.True(RemoveAdsPurchasedHandler.PurchasedRemoveAds);
		Assert.Equal(2, App.Player.no_ads);
		Assert.False(adsOnly.activeSelf);
		Assert.False(AdsWrapper.InterstitialAdsEnabled());
		Assert.Equal(2.99f, App.Player.TotalPurchase);
	}

	[Fact]
	public void RestoreFindsNothing()
	{
		StartStore();
		GameObject button = new GameObject("RestoreButton");
		button.AddComponent<ButtonRestoreTransactions>();

		Host.Click(button);

		// Restoring with no prior purchases only writes this log line and records no spending.
		Assert.Contains("no purchases to restore", log.ToString());
		Assert.Equal(0f, App.Player.TotalPurchase);
	}

	[Fact]
	public void LimitedOfferTargetsTheLastPurchaseAndCountsDownAcrossRestarts()
	{
		StartStore();
		// The offer is sized from LastPurchasePrice. A last price of 10 is expected to give 20000
		// credits for $14.99, with a struck price that starts with $50.
		App.Player.LastPurchasePrice = 10f;
		LimitedTimePackage offer = ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>(0, false);
		Host.Step(Host.FrameSeconds);
		Assert.Equal("20000", offer.creditsLabel.text);
		Assert.Equal("$14.99", offer.priceLabel.text);
		Assert.StartsWith("$50", offer.falsePriceLabel.text);
		Host.Step(1f);
		// After one second the countdown reads 01:59:5x, so it started at about two hours.
		Assert.StartsWith("01:59:5", offer.expirationTimeLabel.text);
		// The deadline is kept in PlayerPrefs. The test checks that neither a restart nor
		// reopening the offer moves it.
		string deadline = PlayerPrefs.GetString("limited_offer_time");

		RestartApp(VPokerApp.GameNames.VideoPoker);
		Assert.Equal(deadline, PlayerPrefs.GetString("limited_offer_time"));
		Program.BuildWindows();
		Program.BuildStore();
		offer = ConnectionlessPopupManager.EnableWindow<LimitedTimePackage>(0, false);
		Host.Step(1f);
		Assert.Equal(deadline, PlayerPrefs.GetString("limited_offer_time"));

		offer.gameObject.DispatchGlobalEvent("buyLimitedTimePackage");
		// Buying goes to billing as vpoker_bundle6, which the test host cancels.
		Assert.Contains("purchase of vpoker_bundle6 was cancelled", log.ToString());
	}

	[Fact]
	public void VipTierFollowsThePointsAndThePreviewIsPosted()
	{
		StartStore();
		VipHandler vip = VipHandler.Instance;
		int start = vip.GetVIPLevel();
		App.Player.VipPonts = vip.GetRequiredPointsByIndex(start + 1);
		// Setting the points to the requirement at index start + 1 is expected to move the level
		// to start + 2.
		Assert.Equal(start + 2, vip.GetVIPLevel());
		Assert.True(vip.GetVIPPercentBonus() > 0f);

		App.Player.TotalPurchase = 250;
		GameObject cardObject = new GameObject("card");
		// The card stays inactive while its label arrays are assigned, because Unity runs a
		// component's Awake only when its object becomes active.
		cardObject.SetActive(false);
		UIPlayerCard card = cardObject.AddComponent<UIPlayerCard>();
		card.amountLabels = new UILabel[] { new GameObject("a0").AddComponent<UILabel>() };
		card.percentLabels = new UILabel[] { new GameObject("p0").AddComponent<UILabel>() };
		cardObject.SetActive(true);
		Assert.Equal(250, card.SetTotalSpent);

		// Takes the one credits pack whose price is nearest to 5, and expects the previewer to
		// keep that same instance.
		PurchaseModel pack = StoreController.GetNearestPackagesToPrice(Consumable.credits, 5f, 1)[0];
		VipPreviewer.NewPackSelected(pack);
		Assert.Same(pack, VipPreviewer.LastSelectedPack);
	}

	[Fact]
	public void UpsellsFollowThePurchaserStateAndTheLevel()
	{
		StartStore();
		GameObject managerObject = new GameObject("earnMore");
		EarnMoreBuyMoreManager manager = managerObject.AddComponent<EarnMoreBuyMoreManager>();
		manager.BuyMoreButton = new GameObject("buyMore");
		manager.EarnMoreButton = new GameObject("earnMore");
		GameObject purchaserOnly = new GameObject("purchaserOnly");
		// The object stays inactive while enableInstead is set through serialization, so the
		// component reads the flag when it first runs.
		purchaserOnly.SetActive(false);
		Program.SetSerialized(purchaserOnly.AddComponent<IfPurchaserDisable>(), "enableInstead", true);
		purchaserOnly.SetActive(true);
		Host.Step(Host.FrameSeconds);
		// A player with no purchases is expected to see neither the buy-more button nor the
		// purchaser-only object.
		Assert.False(manager.BuyMoreButton.activeSelf);
		Assert.False(purchaserOnly.activeSelf);

		App.Player.TotalPurchase = 5;
		// The flush and the frame step after raising TotalPurchase let both upsell controls see
		// the player as a purchaser.
		ServerHandler.Instance.RequestDataFlush(true);
		Host.Step(Host.FrameSeconds);

		Assert.True(manager.BuyMoreButton.activeSelf);
		Assert.True(purchaserOnly.activeSelf);

		GameObject upsellObject = new GameObject("upsell");
		upsellObject.SetActive(false);
		Program.SetSerialized(upsellObject.AddComponent<ScaledUpsell>(), "buttonPrefab", store.tilePrefab);
		ScaledUpsell scaled = upsellObject.GetComponent<ScaledUpsell>();
		GameObject node = new GameObject("node");
		node.transform.parent = upsellObject.transform;
		Program.SetSerialized(scaled, "displayNode", node.AddComponent<UIGrid>());
		// A last price of 19.99 is expected to produce three tiles from $4.99 up to $19.99. They
		// are read with includeInactive set to true.
		App.Player.LastPurchasePrice = 19.99f;
		upsellObject.SetActive(true);
		StoreItemButton[] shown = node.GetComponentsInChildren<StoreItemButton>(true);
		Assert.Equal(3, shown.Length);
		Assert.Equal("$4.99", shown[0].salePriceLabel.text);
		Assert.Equal("$19.99", shown[2].salePriceLabel.text);
	}

	[Fact]
	public void CataloguePricesAndAmountsAreReadFromThePacks()
	{
		StartStore();
		// Index 1 of the credits catalogue is the pack bought in the completion test: 5500 credits
		// for 4.99.
		Assert.Equal(4.99f, PackagesManager.GetPriceByIndex(PackagesManager.CREDITS, 1));
		Assert.Equal(5500, PackagesManager.GetCreditsAmountByIndex(PackagesManager.CREDITS, 1));
		Assert.Equal(ReceiptType.PURCHASE, new ConsumableAmountPair(Consumable.keys, 1, 1).ReceiptType);
	}
}
