using UnityEngine;

//acts as a base script for special promotion handlers
public abstract class SpecialPurchaseHandler : MonoBehaviour
{
	[SerializeField]
	abstract public string PackageId{ get; }
	
	abstract public void HandlePurchase(string id = "");
	
	abstract public bool CanHandlePurchase(string id);


	public virtual void HandlePurchaseFailed(){}
}
