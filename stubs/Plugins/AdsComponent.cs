// Stand-in for the app component that wires the ad networks' SDKs: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class AdsComponent : AppComponent
	{
		public AdsComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
