// Stand-in for the app component that wires the store billing SDK: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class PurchasesComponent : AppComponent
	{
		public PurchasesComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
