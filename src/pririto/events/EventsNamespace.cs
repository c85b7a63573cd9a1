namespace pririto.events
{
	/// <summary>
	/// Two files import this namespace of the framework but use none of its types; this keeps
	/// the namespace in the build.
	/// </summary>
	internal static class EventsNamespace
	{
	}
}
