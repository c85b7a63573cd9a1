/*
 * Fills a UIGrid with store item buttons for one consumable type and raises PurchaseClicked when
 * any of them is clicked. Buttons are created from buttonPrefab only when the object is enabled
 * with an empty actualButtons list. Every enable refills them from
 * StoreController.GetDisplayPurchases, optionally sorted by ascending sale price. When
 * isIndependentWindow is set, a click also hides this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScaledUpsell : MonoBehaviour
{
	[SerializeField]
	private int numberOfButtonsToDisplay = 3;

	[SerializeField]
	private StoreItemButton buttonPrefab;

	[SerializeField]
	private UIGrid displayNode;

	[SerializeField]
	private List<StoreItemButton> actualButtons = new List<StoreItemButton> ();

	[SerializeField]
	private Consumable consumableType;

	[SerializeField]
	private PackagePreference upsellTargetPreference;

	[SerializeField]
	private PackageOrder OrderButtonsBy = PackageOrder.PRICE;

	[SerializeField]
	private bool isIndependentWindow;

	public event EventHandler PurchaseClicked;

	private void OnEnable ()
	{
		// Buttons already in the list are reused, and none are added.
		if (actualButtons.Count <= 0)
		{
			CreateButtons ();
		}

		PopulateButtons ();
	}

	void CreateButtons ()
	{
		for (int i = 0; i < numberOfButtonsToDisplay; i++)
		{
			GameObject go = NGUITools.AddChild ( displayNode.gameObject, buttonPrefab.gameObject );

			actualButtons.Add ( go.GetComponent<StoreItemButton> () );
			// Only buttons created here get this click subscription.
			UIEventListener.Get(go).onClick += StoreItemButtonClicked;
		}

		displayNode.Reposition ();
	}

	void PopulateButtons ()
	{
		List<PurchaseModel> availablePurchases = StoreController.GetDisplayPurchases(consumableType, numberOfButtonsToDisplay, upsellTargetPreference);

		if(OrderButtonsBy == PackageOrder.PRICE)
		{
			availablePurchases = availablePurchases.OrderBy(p => p.SalePrice).ToList();
		}

		// Both lists are indexed up to numberOfButtonsToDisplay, so actualButtons and the returned
		// purchases must each hold at least that many entries.
		for (int i = 0; i < numberOfButtonsToDisplay; i++)
		{
			actualButtons[i].Setup(availablePurchases[i]);
		}
	}

	void StoreItemButtonClicked (GameObject sender)
	{
		RaisePurchaseClicked ();

		if (isIndependentWindow)
		{
			NGUITools.SetActive(gameObject, false);
		}
	}

	private void RaisePurchaseClicked ()
	{
		// Copying the delegate first means a subscriber removed between the check and the call
		// cannot cause a null invocation.
		EventHandler handler= PurchaseClicked;
		if (handler != null) 
		{
			handler (this, EventArgs.Empty);
		}
	}
}
