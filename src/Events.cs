/// <summary>
/// The names of the events the game tracks.
/// </summary>
public class Events
{
	/// <summary>
	/// Each value is its constant's name in lower case. Because these are const, callers compile in
	/// the string itself, so renaming a constant keeps the tracked name while editing a value
	/// changes it.
	/// </summary>
	public const string BONUS_COLLECT_CLOSED = "bonus_collect_closed";
	public const string BONUS_COLLECT_OPEN = "bonus_collect_open";
	public const string BUY_BUTTON = "buy_button";
	public const string EGG_CREDITS = "egg_credits";
	public const string KEY_USED = "key_used";
	public const string SCRAPBOOKS_OPEN_CHESTS = "scrapbooks_open_chests";
	public const string SCRAPBOOKS_OUT_OF_KEYS = "scrapbooks_out_of_keys";
	public const string SCRAPBOOKS_PIECE_WON = "scrapbooks_piece_won";
	public const string SCRAPBOOK_CREDITS_SELLBACK = "scrapbook_credits_sellback";
	public const string SCRAPBOOK_CREDITS_WIN = "scrapbook_credits_win";
}
