using System;
using UnityEngine;

/// <summary>
/// The store: its packages and the windows that sell them.
/// </summary>
public class StoreController : MonoBehaviour
{
	public static StoreController GetInstance()
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}

	public static PurchaseModel GetTargetPackageToPrice(Consumable type, float price)
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}

	public void ShowBuyWindow(Consumable category, string source)
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}
}
