// Stand-in for the app component that wires the store billing SDK: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class PurchasesComponent : AppComponent
	{
		public PurchasesComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}

		public void Purchase(string productId)
		{
			throw new System.NotImplementedException("Store, purchases, VIP and items granted: the store window, billing that answers unpaid, special purchases, remove ads, restore, the limited-time offer and timed sales");
		}
	}
}
