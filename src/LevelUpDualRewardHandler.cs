/*
 * A purchase handler that claims no purchase id and does nothing on purchase. Its failure handling
 * defers to the base class's empty behaviour.
 */
using UnityEngine;

public class LevelUpDualRewardHandler : SpecialPurchaseHandler {
	
	#region implemented abstract members of SpecialPurchaseHandler

	public override void HandlePurchase (string id)
	{
	
	}
	public override void HandlePurchaseFailed ()
	{
		base.HandlePurchaseFailed ();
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
