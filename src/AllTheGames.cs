/// <summary>
/// Identifiers for each game or game section, listed in declaration order.
/// </summary>
public enum AllTheGames
{
    Solitaire,
	VPoker,
	Blackjack,
	BibleSlots,
	FairyTale,
	Favorites,
	LilWayneSlots,
	PresidentObamaSlots,
	SexySlots,
	Shakespeare,
	SlotsHeaven,
	SlotsRomance,
	AgeOfEnchantments,
	PharoahsFortune,
}
