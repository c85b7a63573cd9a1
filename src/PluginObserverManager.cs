/// <summary>
/// Tells the plugins' observers apart by the kind of native event they handle.
/// </summary>
public class PluginObserverManager
{
	public enum ObserverType
	{
		Purchases,
		Ads,
		Notifications,
		Social
	}
}
