// Stand-in for the app component that wires the device's native leaderboards: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class NativeLeaderboardsComponent : AppComponent
	{
		public NativeLeaderboardsComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
