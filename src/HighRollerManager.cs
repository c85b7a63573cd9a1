/// <summary>
/// Whether the high-roller bet is offered: the server's knobs switch the feature on.
/// </summary>
public class HighRollerManager
{
	public static bool isEnabled
	{
		get { return App.Storage.getKnobs().isFeatureEnabled("high_roller"); }
	}
}
