using System;

/// <summary>
/// Bets sized from the player's balance.
/// </summary>
public class PlayerScore : MonoSingletonSelfGenerating<PlayerScore>
{
	/// <summary>
	/// The QA switch for faster experience.
	/// </summary>
	public bool forceFastExp = false;

	/// <summary>
	/// The share of the balance, held between min and max, in whole credits.
	/// </summary>
	public decimal GetBetFromPercentage(decimal percentage, decimal min, decimal max)
	{
		decimal balance = Math.Min(Math.Max(App.Player.credits, min), max);
		return Math.Truncate(balance * percentage);
	}
}
