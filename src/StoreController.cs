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

	public static PurchaseModel GetTargetPackageToPrice(Consumable type, float price)
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}

	/// <summary>
	/// Opens the store window on the category's tab.
	/// </summary>
	public void ShowBuyWindow(Consumable category, string source)
	{
		StoreViewUI store = StoreViewUI.GetInstance();
		store.currentTab = category;
		ConnectionlessPopupManager.EnableWindow<StoreViewUI>();
	}
}
