/// <summary>
/// Saved UI layout orientation, landscape or portrait, in that order.
/// </summary>
public enum UISavedLayoutType
{
    Landscape,
	Portrait
}
