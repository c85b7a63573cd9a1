/// <summary>
/// Places in the game where a purchase can be started.
/// </summary>
public enum PurchasePoints
{
	/// <summary>
	/// Numbering starts at 1, so default(PurchasePoints), which is 0, names no member.
	/// </summary>
	Store_Lobby_Button = 1,
	More_Lobby_Button = 2,
	Sale_Lobby = 3,
	Bonus_Wheel = 4,
	Second_Jackpot = 5,
	More_Spins = 6,
	Store_Game_Button = 7,
	Sale_Game = 8
}
