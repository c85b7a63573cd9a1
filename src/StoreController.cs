using System;
using System.Collections.Generic;
using pririto.storage;
using UnityEngine;

/// <summary>
/// The store: its packages, built from PackagesManager's catalogue, and the windows that sell
/// them.
/// </summary>
public class StoreController : MonoBehaviour
{
	public static StoreController GetInstance()
	{
		return MonoSingletonSelfGenerating<StoreController>.Instance;
	}

	/// <summary>
	/// The catalogue's packages of the type, in catalogue order; none when the game sells none.
	/// </summary>
	private static List<PurchaseModel> GetPurchases(Consumable type)
	{
		List<PurchaseModel> purchases = new List<PurchaseModel>();
		List<JsonDictionary> packages = PackagesManager.GetPackagesByType(type.ToString());
		if (packages == null)
		{
			return purchases;
		}
		for (int i = 0; i < packages.Count; i++)
		{
			JsonDictionary package = packages[i];
			PurchaseModel purchase = new PurchaseModel();
			purchase.Id = package.getString("id", string.Empty);
			purchase.Credits = package.getInt(PackagesManager.CREDITS, 0) == 0 ? 0 : PackagesManager.GetTotalAmountByPackage(package, PackagesManager.CREDITS);
			purchase.Keys = package.getInt(PackagesManager.KEYS, 0);
			purchase.Eggs = package.getInt(PackagesManager.EGGS, 0);
			purchase.Powerups = package.getInt(PackagesManager.POWERUPS, 0);
			purchase.SalePrice = package.getFloat(PackagesManager.PRICE, 0f);
			purchase.FalsePrice = package.getFloat("regular_price", purchase.SalePrice);
			purchase.IsSale = package.getBool("on_sale");
			purchase.PurchaseType = type;
			purchase.PurchaseScale = i + 1;
			purchases.Add(purchase);
		}
		return purchases;
	}

	/// <summary>
	/// The count packages of the type priced nearest to the price, nearest first.
	/// </summary>
	public static List<PurchaseModel> GetNearestPackagesToPrice(Consumable type, float price, int count)
	{
		List<PurchaseModel> purchases = GetPurchases(type);
		purchases.Sort(delegate(PurchaseModel a, PurchaseModel b) { return Math.Abs(a.SalePrice - price).CompareTo(Math.Abs(b.SalePrice - price)); });
		return purchases.GetRange(0, Math.Min(count, purchases.Count));
	}

	/// <summary>
	/// The first package of the type (a bundle) meant for players whose purchases reach the price,
	/// by its highest_purchase; the last one when the price is above them all.
	/// </summary>
	public static PurchaseModel GetTargetPackageToPrice(Consumable type, float price)
	{
		List<PurchaseModel> purchases = GetPurchases(type);
		List<JsonDictionary> packages = PackagesManager.GetPackagesByType(type.ToString());
		for (int i = 0; i < purchases.Count; i++)
		{
			if (packages[i].getFloat("highest_purchase", 0f) >= price)
			{
				return purchases[i];
			}
		}
		return purchases.Count > 0 ? purchases[purchases.Count - 1] : null;
	}

	/// <summary>
	/// The packages an upsell shows: the count nearest to the player's last purchase.
	/// </summary>
	public static List<PurchaseModel> GetDisplayPurchases(Consumable type, int count, PackagePreference preference)
	{
		return GetNearestPackagesToPrice(type, App.Player.LastPurchasePrice, count);
	}

	/// <summary>
	/// Opens the store window on the category's tab.
	/// </summary>
	public void ShowBuyWindow(Consumable category, string source)
	{
		StoreViewUI store = StoreViewUI.GetInstance();
		store.currentTab = category;
		store.RefreshTabs();
		ConnectionlessPopupManager.EnableWindow<StoreViewUI>();
	}

	/// <summary>
	/// A message to the player, in the prompt window.
	/// </summary>
	public void ShowNotification(string messageKey, PromptType type)
	{
		ConnectionlessPopupManager.GetWindow<ErrorPopup>().ShowErrorPopup(string.Empty, Localization.Localize(messageKey));
	}

	/// <summary>
	/// A free package is granted here, with no purchase.
	/// </summary>
	public void RedeemFreePackage(PurchaseModel package)
	{
		Grant(package);
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}

	/// <summary>
	/// Billing reports the product bought. A special product goes to its handler; a pack of the
	/// catalogue gets its VIP bonus and timed sale, counts to the player's purchases and is shown
	/// in the items-granted window, whose collect button grants its credits and keys.
	/// </summary>
	public void PurchaseSucceeded(string productId)
	{
		JsonDictionary package = PackagesManager.GetPackageById(productId);
		PurchaseModel purchase = null;
		if (package != null)
		{
			foreach (Consumable type in new Consumable[] { Consumable.credits, Consumable.keys, Consumable.eggs, Consumable.bundles })
			{
				foreach (PurchaseModel candidate in GetPurchases(type))
				{
					purchase = candidate.Id == productId ? candidate : purchase;
				}
			}
		}
		if (purchase == null)
		{
			PurchaseModel special = new PurchaseModel();
			special.Id = productId;
			SpecialPurchaseManager.Instance.HandlePurchased(special);
		}
		else
		{
			VipHandler.Instance.ProcessPurchase(ref purchase);
			MonoSingletonSelfGenerating<TimedSalesHandler>.Instance.ProcessPurchase(ref purchase);
			for (int i = 0; i < purchase.Eggs; i++)
			{
				App.Player.Properties.AddEgg();
			}
			App.Player.TotalPurchase += purchase.SalePrice;
			App.Player.LastPurchasePrice = purchase.SalePrice;
			App.Player.MaxItemPurchased = purchase.Id;
			App.Player.SaveState();
			ItemsGrantedWindow.Show((int)purchase.Credits, purchase.Keys, purchase.Eggs, purchase.Powerups, purchase.VipApplied, false);
		}
		NotificationCenter.DefaultCenter.PostNotification(this, "OnPurchaseCompleted");
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}

	private static void Grant(PurchaseModel package)
	{
		App.Player.AddCredits(package.Credits);
		App.Player.Properties.keys += package.Keys;
		for (int i = 0; i < package.Eggs; i++)
		{
			App.Player.Properties.AddEgg();
		}
	}
}
