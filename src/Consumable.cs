/// <summary>
/// These are consumable things in the game.
/// </summary>
public enum Consumable
{
    /// <summary>
    /// Lowercase names. ToString() yields them unchanged, for example "credits".
    /// </summary>
    credits = 0,
	powerups = 1,
	keys = 2,
	eggs = 3,
	powerspins = 4,
	coupons = 5,
	bundles = 6,
    special = 7,
    chest   = 8,
    subscription = 9,
		sale = 10
}
