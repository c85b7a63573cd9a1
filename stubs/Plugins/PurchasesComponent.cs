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

		/// <summary>There is no store account here, so nothing is found to restore.</summary>
		public void RestorePreviousPurchases()
		{
			UnityEngine.Debug.Log("Billing: no purchases to restore");
		}

		/// <summary>
		/// For tests only: the store reports the product bought, as billing would after payment.
		/// </summary>
		public void CompletePurchaseForTest(string productId)
		{
			StoreController.GetInstance().PurchaseSucceeded(productId);
		}
	}
}
