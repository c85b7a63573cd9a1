/**
 * The feedback and selfies facilities
 */
public enum FeedbackType 
{
	/// <summary>
	/// Implicit order gives WIN = 0, KEY = 1 and LOSS = 2.
	/// </summary>
	WIN,
	KEY,
	LOSS
}
