/// <summary>
/// The maker's shared game settings that this game's code reads: the amount format.
/// </summary>
public class SlotsLiteGame
{
	public static string numberFormat = "#,##0";
}
