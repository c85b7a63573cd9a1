using System;
using UnityEngine;

/// <summary>
/// Bets sized from the player's balance.
/// </summary>
public class PlayerScore : MonoBehaviour
{
	public static PlayerScore Instance
	{
		get { throw new NotImplementedException("Economy, XP and level-ups, the secret gift, feature unlocks and the currency views"); }
	}

	public decimal GetBetFromPercentage(decimal percentage, decimal min, decimal max)
	{
		throw new NotImplementedException("Economy, XP and level-ups, the secret gift, feature unlocks and the currency views");
	}
}
