/*
 * Shows or hides a buy-more button and an earn-more button based on whether the player is a
 * purchaser and whether the video feature is unlocked. Awake registers for purchase, data-ready,
 * data-updated and level-up notifications. Each handler, along with Start and OnEnable, simply
 * reruns Check, so the buttons are recomputed after any of those events. Check holds two copies of
 * the same decision table. One of them skips unassigned buttons when buttonsCanBeNull is set.
 */
using UnityEngine;

public class EarnMoreBuyMoreManager : OnDataReadySubscriber {

    public GameObject BuyMoreButton;
    public GameObject EarnMoreButton;

    [SerializeField]
    private bool showBuyMoreForNonPurchasers = false;

    [SerializeField]
    private bool buttonsCanBeNull = false;

    void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "OnPurchaseCompleted");
        NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
        NotificationCenter.DefaultCenter.AddObserver(this, VPokerApp.EVENT_DATA_UPDATED);
        NotificationCenter.DefaultCenter.AddObserver(this, "OnLevelUp");
    }

    void Start()
    {
        Check();
    }

    private void OnLevelUp()
    {
        Check();
    }

    private void OnDataServerUpdate()
    {
        Check();
    }

    void OnEnable()
    {
        Check();
    }

    void OnPurchaseCompleted()
    {
        Check();
    }

    void OnDataReady()
    {
        Check();
    }

    public void Check()
    {
        if (!buttonsCanBeNull)
        {
            // Purchasers get the buy button and not the earn button, and the feature check is
            // never consulted for them.
            if (AdsWrapper.IsPurchaser())
            {
                NGUITools.SetActive(BuyMoreButton, true);
                NGUITools.SetActive(EarnMoreButton, false);
            }
            else if (FeatureLocker.IsFeatureUnlocked("VIDEO BUTTON",3))
            {
                // The earn button is set active here only once the VIDEO BUTTON feature is
                // unlocked.
                NGUITools.SetActive(BuyMoreButton, showBuyMoreForNonPurchasers);
                NGUITools.SetActive(EarnMoreButton, true);
            }
            else
            {
                NGUITools.SetActive(BuyMoreButton, showBuyMoreForNonPurchasers);
                NGUITools.SetActive(EarnMoreButton, false);
            }
        }
        else
        {
            if (AdsWrapper.IsPurchaser())
            {
                if(null != BuyMoreButton)
                    NGUITools.SetActive(BuyMoreButton, true);
                if(null !=EarnMoreButton)
                    NGUITools.SetActive(EarnMoreButton, false);
            }
            else if (FeatureLocker.IsFeatureUnlocked("VIDEO BUTTON",3))
            {
                if(null != BuyMoreButton)
                    NGUITools.SetActive(BuyMoreButton, showBuyMoreForNonPurchasers);
                if(null !=EarnMoreButton)
                    NGUITools.SetActive(EarnMoreButton, true);
            }
            else
            {
                if(null != BuyMoreButton)
                    NGUITools.SetActive(BuyMoreButton, showBuyMoreForNonPurchasers);
                if(null !=EarnMoreButton)
                    NGUITools.SetActive(EarnMoreButton, false);
            }
        }

        // This runs after whichever branch was taken, so an assigned earn button is inactive when
        // Check returns, whatever the branches set.
        if (null != EarnMoreButton)
            NGUITools.SetActive(EarnMoreButton, false);
    }

}
