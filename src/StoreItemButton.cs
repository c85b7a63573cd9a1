/*
 * Renders one store package from a PurchaseModel. Setup stores the purchase, writes the regular
 * and sale prices as dollar strings, shows the sale block only for sale items and names the
 * GameObject after type and scale. It then fills either the single item display or four bundle
 * slots. The package id FREE_PACKAGE_1 swaps the price area for a free display. ClickedItem then
 * redeems that package through StoreController and posts BackupFreeRedeemed, while any other
 * package is purchased by id.
 */
using System;
using UnityEngine;

public class StoreItemButton : MonoBehaviour 
{
    public enum IconSize
    {
        Default,
        Small,
        Large,
    };

    public IconSize iconSize;
    public ItemDisplay		itemDisplay;
    public UICenterableGrid bundleItemGrid;
    public Transform bundleItemRoot;
    public ItemDisplay[] bundleItemDisplay;
    public UILabel			costLabel;
    public UILabel			regLabel;
    public UILabel			regPriceLabel;
	public Transform		saleDisplayRoot;
    public UILabel saleLabel;
    public UILabel salePriceLabel;
    public UICheckbox		selectedBox;
	public bool				isFreeItem;
	public GameObject		freeDisplay;
	public GameObject		priceAndSale;

    private Consumable consumableType;
    private PurchaseModel purchaseItem;
    
    private string packageId = string.Empty;


	public void Setup ( PurchaseModel purchase )
	{
		purchaseItem = purchase;
		packageId = purchase.Id;
		consumableType = purchase.PurchaseType;
        
		// The dollar sign is literal. For example, 1234.5 becomes "$1,234.50" in a culture that
		// groups with commas.
		string numberFormat = "$#,##0.00";
        
		regPriceLabel.text = purchase.FalsePrice.ToString(numberFormat);
		salePriceLabel.text = purchase.SalePrice.ToString(numberFormat);

        NGUITools.SetActive(saleDisplayRoot.gameObject, purchase.IsSale);
        
		string scale = string.Empty;
		// Default, value 0, leaves the suffix empty, and Large gives "_large".
		if( (int)iconSize != 0 )
		{
			scale = "_" + iconSize.ToString().ToLower();
		}

		// For example "store_item_" followed by the purchase type, an underscore and the purchase
		// scale.
		name = "store_item_" + purchase.PurchaseType + "_" + purchase.PurchaseScale;

		if( consumableType != Consumable.bundles )
		{
			NGUITools.SetActive(bundleItemRoot.gameObject, false);
			itemDisplay.SetSprite(consumableType, purchase.PurchaseScale);
			// Credits include the VIP bonus. Each later non-zero keys, powerups or eggs value
			// overwrites the shown value, so eggs win over powerups, which win over keys.
			itemDisplay.SetValue((purchase.Credits + VipHandler.Instance.GetAdditionalAmountByAmount(purchase.Credits)).ToString(Game.numberFormat));

			if (purchase.Keys > 0)
			{
				itemDisplay.SetValue(purchase.Keys.ToString(Game.numberFormat));
			}
			if (purchase.Powerups > 0)
			{
				itemDisplay.SetValue(purchase.Powerups.ToString(Game.numberFormat));
			}
			if (purchase.Eggs > 0)
			{
				itemDisplay.SetValue(purchase.Eggs.ToString(Game.numberFormat));
			}
		}
		else if( consumableType == Consumable.bundles )
		{
			NGUITools.SetActive(bundleItemRoot.gameObject, true);
			NGUITools.SetActive(itemDisplay.gameObject, false);
           
			// Slots are fixed: 0 credits, 1 keys, 2 powerups, 3 eggs, so bundleItemDisplay needs
			// at least four entries. Zero amounts hide their slot. Credits here are passed
			// unformatted and without the VIP addition.
			if (purchase.Credits > 0)
			{
				bundleItemDisplay[0].Show();
				bundleItemDisplay[0].SetValue(purchase.Credits);
				bundleItemDisplay[0].SetSprite(Consumable.credits, purchase.PurchaseScale);
			}
			else
			{
				bundleItemDisplay[0].Hide();
			}
			if (purchase.Keys > 0)
			{
				bundleItemDisplay[1].Show();
				bundleItemDisplay[1].SetValue(purchase.Keys.ToString(Game.numberFormat));
				bundleItemDisplay[1].SetSprite(Consumable.keys, purchase.PurchaseScale);
			}
			else
			{
				bundleItemDisplay[1].Hide();
			}
			if (purchase.Powerups > 0)
			{
				bundleItemDisplay[2].Show();
				bundleItemDisplay[2].SetValue(purchase.Powerups.ToString(Game.numberFormat));
				bundleItemDisplay[2].SetSprite(Consumable.powerups, purchase.PurchaseScale);
			}
			else
			{
				bundleItemDisplay[2].Hide();
			}
			if (purchase.Eggs > 0)
			{
				bundleItemDisplay[3].Show();
				bundleItemDisplay[3].SetValue(purchase.Eggs.ToString(Game.numberFormat));
				bundleItemDisplay[3].SetSprite(Consumable.eggs, purchase.PurchaseScale);
			}
			else
			{
				bundleItemDisplay[3].Hide();
			}

			// Repositioning after the show and hide calls closes the gaps left by hidden slots.
			bundleItemGrid.Reposition ();
		}

		DisplayFree( purchase.Id == "FREE_PACKAGE_1"); //hack
	}

	/// <summary>
	/// priceAndSale and freeDisplay are optional and always toggled opposite each other.
	/// </summary>
	void DisplayFree (bool isFree)
	{
		isFreeItem = isFree;
		if (priceAndSale != null) { NGUITools.SetActive (priceAndSale, !isFree); }
		if (freeDisplay != null) { NGUITools.SetActive (freeDisplay, isFree); }
	}

    /// <summary>
    /// Relies on Setup having run, since purchaseItem and packageId come from it.
    /// </summary>
    void ClickedItem ()
    {
		if (purchaseItem.Id == "FREE_PACKAGE_1") //hack
		{
			StoreController.GetInstance().RedeemFreePackage(purchaseItem);
			NotificationCenter.DefaultCenter.PostNotification(this, "BackupFreeRedeemed");
		}
		else
		{
			App.Purchases.Purchase(packageId);
		}
    }

}
