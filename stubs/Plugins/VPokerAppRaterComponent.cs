// Stand-in for the app component that wires the app rating prompt: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class VPokerAppRaterComponent : AppComponent
	{
		public VPokerAppRaterComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
