// Stand-in for the app component that wires the viral invite service: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class ViralComponent : AppComponent
	{
		public ViralComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
