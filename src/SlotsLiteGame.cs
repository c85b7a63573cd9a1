/// <summary>
/// The maker's shared game settings that this game's code reads: the amount format and the scene.
/// </summary>
public class SlotsLiteGame
{
	public static string numberFormat = "#,##0";

	/// <summary>
	/// This game never goes to the slot machines.
	/// </summary>
	public static CurrentScene currentScene = CurrentScene.MainMenu;

	/// <summary>
	/// The QA switch that doubles up zero wins.
	/// </summary>
	public static class DubZilch
	{
		public static bool cheat = false;
	}
}
