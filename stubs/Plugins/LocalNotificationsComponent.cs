// Stand-in for the app component that wires the device's local notifications: nothing of it runs on this machine.
namespace pririto.plugins
{
	public class LocalNotificationsComponent : AppComponent
	{
		public LocalNotificationsComponent(string gameName, string nativeCallbacks) : base(gameName, nativeCallbacks)
		{
		}
	}
}
