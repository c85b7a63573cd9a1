// Stand-in for the app component that wires the Facebook SDK: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class FacebookComponent : AppComponent
	{
		public FacebookComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
