// Stand-in for the local notifications plugin's notification types.
namespace pririto.plugins
{
	public enum NotificationType
	{
		All,
		HAPPY_HOUR,
		EGG_HATCH
	}
}
