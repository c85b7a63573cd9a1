using System;

/// <summary>
/// Credits already added to the player that the stats display holds back until an animation
/// hands them over.
/// </summary>
public class PlayerStatsUIDeductibles
{
	public static int creditsDeduction = 0;

	public static void RemoveCreditsDeduction(int amount)
	{
		creditsDeduction = Math.Max(0, creditsDeduction - amount);
	}
}
