using UnityEngine;

/// <summary>
/// One item of a store tile: its icon and amount.
/// </summary>
public class ItemDisplay : MonoBehaviour
{
	public UISprite icon;
	public UILabel valueLabel;

	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}

	/// <summary>
	/// The consumable's icon at the tile's size, e.g. "credits_3".
	/// </summary>
	public void SetSprite(Consumable type, int scale)
	{
		icon.spriteName = type.ToString() + "_" + scale;
	}

	public void SetValue(string value)
	{
		valueLabel.text = value;
	}

	public void SetValue(decimal value)
	{
		SetValue(value.ToString(Game.numberFormat));
	}
}
