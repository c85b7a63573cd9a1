// Stand-in for the app component that wires the app update prompt: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class UpdatePromptComponent : AppComponent
	{
		public UpdatePromptComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
