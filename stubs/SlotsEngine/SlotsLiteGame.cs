// Stand-in for the game class of the maker's slot-machine engine: its amount format is read by
// shared code.
public class SlotsLiteGame
{
	public static string numberFormat = "#,##0";
}
