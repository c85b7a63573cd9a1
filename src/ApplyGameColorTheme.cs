using UnityEngine;

/// <summary>
/// Tints its widget with a colour of the game's theme and, with setSprite on, gives a trough its
/// theme sprite.
/// </summary>
public class ApplyGameColorTheme : MonoBehaviour
{
	public bool setSprite = true;
	public GameColorTheme.GameColorThemeSettings applyColor;

	public void ApplyColorTheme()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget == null)
		{
			return;
		}
		widget.color = GameColorTheme.currentGameColorTheme.GetColor(applyColor);
		UISprite sprite = widget as UISprite;
		if (setSprite && sprite != null && applyColor == GameColorTheme.GameColorThemeSettings.Trough)
		{
			sprite.spriteName = GameColorTheme.currentGameColorTheme.troughSpriteName;
		}
	}
}
