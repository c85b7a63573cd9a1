using System;
using UnityEngine;

/// <summary>
/// Base of the handlers that grant the player what a purchase or an award holds.
/// </summary>
public class DefaultHandler : MonoBehaviour
{
	public const string COUPON_BONUS = "coupon_bonus";

	/// <summary>
	/// Adds the amount of the consumable to the player and saves.
	/// </summary>
	public void RewardPlayer(Consumable type, decimal amount)
	{
		switch (type)
		{
			case Consumable.credits:
				App.Player.AddCredits(amount);
				break;
			case Consumable.keys:
				App.Player.Properties.keys += (int)amount;
				break;
			case Consumable.eggs:
				for (int i = 0; i < amount; i++)
				{
					App.Player.Properties.AddEgg();
				}
				break;
			default:
				throw new ArgumentException("Nothing to reward for " + type);
		}
		App.Player.SaveState();
	}
}
