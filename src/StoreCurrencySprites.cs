/// <summary>
/// Store currency sprites. NOTE these are used on the server end, if you change/add update the appropriate server end file.
/// </summary>
public enum StoreCurrencySprites 
{
    /// <summary>
    /// Explicit values 0 to 4. A new sprite takes 5, and existing numbers must not move.
    /// </summary>
    Credits = 0,
	Coins = 1,
	Chips = 2,
	Cash = 3,
	GoldChips = 4
}
