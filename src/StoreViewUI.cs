using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store's window: its tabs of packages and the receipts of what was granted.
/// </summary>
public class StoreViewUI : MonoSingleton<StoreViewUI>
{
	public Consumable currentTab = Consumable.credits;
	public UIGrid itemGrid;
	public StoreItemButton tilePrefab;

	/// <summary>
	/// The store window, loaded by type under the Monolith.
	/// </summary>
	public static StoreViewUI GetInstance()
	{
		return ConnectionlessPopupManager.GetWindow<StoreViewUI>();
	}

	/// <summary>
	/// Rebuilds the tiles of the current tab from the store's packages.
	/// </summary>
	public void RefreshTabs()
	{
		foreach (Transform tile in itemGrid.transform)
		{
			NGUITools.Destroy(tile.gameObject);
		}
		foreach (PurchaseModel purchase in StoreController.GetNearestPackagesToPrice(currentTab, 0f, int.MaxValue))
		{
			GameObject tile = NGUITools.AddChild(itemGrid.gameObject, tilePrefab.gameObject);
			NGUITools.SetActive(tile, true);
			tile.GetComponent<StoreItemButton>().Setup(purchase);
		}
		itemGrid.Reposition();
	}

	/// <summary>
	/// Shows what the awards hold in the items-granted window.
	/// </summary>
	public void ShowReceipts(List<ConsumableAmountPair> awards, bool purchased)
	{
		decimal[] amounts = new decimal[Enum.GetValues(typeof(Consumable)).Length];
		foreach (ConsumableAmountPair award in awards)
		{
			amounts[(int)award.Key] += award.Value;
		}
		ItemsGrantedWindow.Show((int)amounts[(int)Consumable.credits], (int)amounts[(int)Consumable.keys], (int)amounts[(int)Consumable.eggs], (int)amounts[(int)Consumable.powerups]);
	}
}
