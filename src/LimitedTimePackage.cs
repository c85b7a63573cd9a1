/*
 * Shows a limited-time bundle chosen from the player's last purchase price, with its contents,
 * prices and a countdown, and buys it when the buyLimitedTimePackage global event fires. setup
 * picks the package and the expiry, Refresh fills the labels, and Update refreshes the countdown
 * every 30 frames. The expiry is kept in PlayerPrefs so it outlasts a restart, and a new two-hour
 * window starts once the stored one has passed.
 */
using UnityEngine;
using System;

/// <summary>
/// Limited time package.
/// </summary>
public class LimitedTimePackage : MonoBehaviour
{
    private const int frameSkipper = 30;
    private const int expiredTimeHours = 2;

    [Tooltip("Credits amount label")]
    public UILabel creditsLabel;
    [Tooltip("Powerups amount label")]
    public UILabel keysLabel;
    [Tooltip("Eggs amount label")]
    public UILabel eggsLabel;

    [Tooltip("Real money $ label")]
    public UILabel priceLabel;
    [Tooltip("Credits amount label")]
    public UILabel falsePriceLabel;
    [Tooltip("Expiration timer")]
    public UILabel expirationTimeLabel;
    [Tooltip("Jackpot for 5x jackpot")]
    public UILabel jackpotInfoLabel;
    
    public static bool QA_HACK_ENABLED = false;
    public static int QA_HACK_NEXT_WINDOW = -1;


    int currentFrame = 1;
    DateTime expirationTime;
    private PurchaseModel purchasePackage;
    private float lastPurchase;
	
	public void Awake () {
		// Registered in Awake, before Start picks the package; OnDestroy removes it.
		this.AddGlobalEventListener("buyLimitedTimePackage", BuyBundle, 1);
	}

    void Start()
    {
        setup();
    }
    void Update()
    {
        currentFrame++;
        // currentFrame starts at 1 and is reset to 0 after each check, so the first check comes on
        // the 29th Update and later ones every 30th.
        if (currentFrame % frameSkipper == 0)
        {
            CheckExpiration();
            currentFrame = 0;
        }
    }

    void OnEnable()
    {
        // On company devices with the QA override on, the package is chosen again each time the
        // offer is shown.
        if (QA_HACK_ENABLED && AllowedDevices.CompanyDevice())
        {
            setup();
        }
        Refresh();
    }

    void Refresh()
    {
        if (purchasePackage == null) return;

        // Players with any past purchase see the credits plus the VIP extra for that amount;
        // others see the base credits without the number format.
        if (App.Player.TotalPurchase > 0f)
        {
            creditsLabel.text = (purchasePackage.Credits + VipHandler.Instance.GetAdditionalAmountByAmount(purchasePackage.Credits)).ToString(Game.intFormat);
        }
        else
        {
            creditsLabel.text = purchasePackage.Credits.ToString();
        }
        keysLabel.text = purchasePackage.Keys.ToString(Game.intFormat);
        eggsLabel.text = purchasePackage.Eggs.ToString(Game.intFormat);
        falsePriceLabel.text = string.Format("${0} " + Localization.Localize("value_lower"), purchasePackage.FalsePrice.ToString());
        priceLabel.text = string.Format("${0}", purchasePackage.SalePrice.ToString());
    }

    public void CheckExpiration()
    {
        // Once the shown expiry has passed, a new one is read or started before the countdown text
        // is built.
        if (DateTime.Compare(DateTime.UtcNow, expirationTime) > 0)
        {
            expirationTime = getExpirationTime();
        }
        TimeSpan time = expirationTime - DateTime.UtcNow;
        // Only hours, minutes and seconds are shown; e.g. 1 h 5 min 9 s left shows 01:05:09.
        expirationTimeLabel.text = time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
    }

    public void setup()
    {
        lastPurchase = App.Player.LastPurchasePrice;
        if (QA_HACK_ENABLED && AllowedDevices.CompanyDevice())
        {
            float[] prices = { 4.99f, 9.99f, 19.99f, 49.99f, 99.99f };
            // The override picks one of the five prices by index modulo 5; e.g. 7 gives 19.99.
            int targetIndex = QA_HACK_NEXT_WINDOW % prices.Length;
            lastPurchase = prices[targetIndex];
        }
        purchasePackage = StoreController.GetTargetPackageToPrice(Consumable.bundles, lastPurchase);
        // Without a matching package the labels and the expiry are left untouched.
        if (purchasePackage == null) return;
        Refresh();
        jackpotInfoLabel.text = string.Format(Localization.Localize("limited_jackpot_text1"), purchasePackage.SalePrice.ToString());
        expirationTime = getExpirationTime();
    }

    public DateTime getExpirationTime()
    {
        DateTime time = DateTime.UtcNow.AddHours(expiredTimeHours);
        // When nothing is stored, the default of now plus two hours is returned without being
        // saved.
        DateTime _expirationTime = DateTime.Parse(PlayerPrefs.GetString("limited_offer_time", time.ToString()));
        // A stored time that has passed is replaced by now plus two hours and saved, starting the
        // next window.
        if (DateTime.Compare(DateTime.UtcNow, _expirationTime) > 0)
        {
            _expirationTime = time;
            PlayerPrefs.SetString("limited_offer_time", _expirationTime.ToString());
            PlayerPrefs.Save();
        }
        return _expirationTime;
    }

    public void BuyBundle(IEventObject obj)
    {
        // Buys the package chosen in setup.
        App.Purchases.Purchase(purchasePackage.Id);
    }

    private void OnDestroy()
    {
        this.RemoveGlobalEventListener("buyLimitedTimePackage", BuyBundle);
    }
}
