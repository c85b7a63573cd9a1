// Stand-in for the app component that wires the deep link handler: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class DeeplinkComponent : AppComponent
	{
		public DeeplinkComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
