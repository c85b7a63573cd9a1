// Stand-in for the app component that wires the tracking (analytics) SDK set up for this game: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class VPokerTrackingComponent : AppComponent
	{
		public VPokerTrackingComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
