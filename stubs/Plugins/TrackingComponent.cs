// Stand-in for the app component that wires the tracking (analytics) SDK: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class TrackingComponent : AppComponent
	{
		public TrackingComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
