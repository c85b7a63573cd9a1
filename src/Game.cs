/// <summary>
/// How the game writes its amounts.
/// </summary>
public class Game
{
	public static string numberFormat = "#,##0";
	public static string intFormat = "#,##0";
}
