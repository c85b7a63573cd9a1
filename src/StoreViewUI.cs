using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's window: its tabs of packages and the receipts of what was granted.
/// </summary>
public class StoreViewUI : MonoSingleton<StoreViewUI>
{
	public Consumable currentTab = Consumable.credits;

	/// <summary>
	/// The store window, loaded by type under the Monolith.
	/// </summary>
	public static StoreViewUI GetInstance()
	{
		return ConnectionlessPopupManager.GetWindow<StoreViewUI>();
	}

	public void ShowReceipts(List<ConsumableAmountPair> awards, bool purchased)
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}
}
