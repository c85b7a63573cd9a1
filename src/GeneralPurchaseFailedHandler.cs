/*
 * A purchase handler that never claims a purchase id. It shows its assigned failure window
 * whenever SpecialPurchaseManager broadcasts a failed purchase to all handlers.
 */
using UnityEngine;

public class GeneralPurchaseFailedHandler : SpecialPurchaseHandler{

	[SerializeField]
	private GameObject _purchaseFailedWindow;


	#region implemented abstract members of SpecialPurchaseHandler
	public override void HandlePurchase (string id)
	{
	}

	public override void HandlePurchaseFailed(){
		NGUITools.SetActive(_purchaseFailedWindow, true);
	}

	public override string PackageId {
		get { return string.Empty; }
	}

	public override bool CanHandlePurchase(string id)
	{
		return false;
	}

	#endregion
}
