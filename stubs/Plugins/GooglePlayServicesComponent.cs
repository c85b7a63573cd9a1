// Stand-in for the app component that wires Google Play game services: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class GooglePlayServicesComponent : AppComponent
	{
		public GooglePlayServicesComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
