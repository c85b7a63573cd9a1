// Stand-in for the app component that wires the store billing SDK: there is no store here, so
// every purchase answers unpaid.
namespace pririto.plugins
{
	public class PurchasesComponent : AppComponent
	{
		public PurchasesComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}

		/// <summary>
		/// The store answers unpaid: the purchase is reported as cancelled, as a refused store
		/// purchase is.
		/// </summary>
		public void Purchase(string productId)
		{
			UnityEngine.Debug.Log("Billing: the purchase of " + productId + " was cancelled");
			if (SpecialPurchaseManager.Instance != null)
			{
				SpecialPurchaseManager.Instance.ErrorInPurchase("purchase cancelled: " + productId);
			}
		}
	}
}
