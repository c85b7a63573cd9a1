/// <summary>
/// Contribution condition.
/// </summary>
public enum ContributionCondition
{
	/// <summary>
	/// Each member's number is its index. Keep the existing numbers unchanged.
	/// </summary>
	LEVEL_UP = 0,
	PURCHASE_PACKAGE = 1,
	BONUS_COLLECT = 2,
	FLUSH_OR_BETTER = 3,
	BIG_WIN = 4,

	// Do not add another enum value here because it is added to the server with an index value (0-4). This has to be sequential order
}
