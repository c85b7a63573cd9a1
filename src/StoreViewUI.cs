using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's window: its tabs of packages and the receipts of what was granted.
/// </summary>
public class StoreViewUI : MonoSingleton<StoreViewUI>
{
	public static StoreViewUI GetInstance()
	{
		return Instance;
	}

	public void ShowReceipts(List<ConsumableAmountPair> awards, bool purchased)
	{
		throw new NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
	}
}
