using System;
using UnityEngine;

/// <summary>
/// A currency's icon: the UISprite on this object shows the sprite of the currency.
/// </summary>
public class VariableGameBasedSprite : MonoBehaviour
{
	public enum VariableSpriteType
	{
		credits,
		keys,
		eggs,
		powerups
	}

	public static VariableSpriteType ConvertConsumableToSpriteType(Consumable consumable)
	{
		switch (consumable)
		{
			case Consumable.credits:
				return VariableSpriteType.credits;
			case Consumable.keys:
				return VariableSpriteType.keys;
			case Consumable.eggs:
				return VariableSpriteType.eggs;
			case Consumable.powerups:
				return VariableSpriteType.powerups;
			default:
				throw new ArgumentException("No currency sprite for " + consumable);
		}
	}

	public void ChangeSprite(VariableSpriteType type)
	{
		GetComponent<UISprite>().spriteName = type.ToString();
	}
}
