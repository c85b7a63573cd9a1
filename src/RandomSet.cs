/// <summary>
/// Random picks for the game rules.
/// </summary>
public class RandomSet
{
	/// <summary>
	/// A number from min to max, both included.
	/// </summary>
	public static int singleInRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
