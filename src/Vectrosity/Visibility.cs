namespace Vectrosity
{
	/// <summary>
	/// For rendering objects that may or may not have their points change.
	/// </summary>
	public enum Visibility {
		/// <summary>
		/// Dynamic is 0 and the default. Always alone assumes fixed points, a fixed transform and
		/// on-screen visibility.
		/// </summary>
		Dynamic,	// Points or the transform may change; may or may not be visible on-screen.
		Static,		// Points and transform don't change; may or may not be visible on-screen.
		Always,		// Visible on-screen, static (both transform and points don't change).
		None		// Doesn't need rendering: not visible, or far enough from the camera to be ignored.
	}
}
