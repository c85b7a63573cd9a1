/// <summary>
/// Scratch card kinds, from NONE at zero to JACKPOT at five.
/// </summary>
public enum ScratchCardType
{
	NONE = 0,
	INSTANT_BONUS_UPSELL = 1,
	FREE_CREDITS_10 = 2,
	FREE_CREDITS_25 = 3,
	FREE_CREDITS_50 = 4,
	JACKPOT = 5
}
