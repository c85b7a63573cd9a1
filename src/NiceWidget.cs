using UnityEngine;

/// <summary>
/// A widget drawn in the game's colour theme: a background sprite with an optional overlay that
/// stretches over it.
/// </summary>
public class NiceWidget : MonoBehaviour
{
	/// <summary>
	/// The borders that a kind of widget keeps around its content.
	/// </summary>
	public class BorderSettings
	{
	}

	/// <summary>
	/// The sprites a widget makes for itself when the scene gives it none.
	/// </summary>
	public enum DefaultSprite
	{
		Background_Shadow2
	}

	public UISprite overlay;
	public UIStretch overlayStretch;

	public virtual UISprite background
	{
		get { return GetBackground(); }
	}

	protected void Start()
	{
		UpdateColorTheme();
		OnSizeChange();
	}

	public virtual void UpdateColorTheme()
	{
	}

	public virtual void OnSizeChange()
	{
		UpdateOverlay();
	}

	/// <summary>
	/// The overlay shows only over a background.
	/// </summary>
	public virtual void UpdateOverlay()
	{
		if (overlay)
		{
			NGUITools.SetActive(overlay.gameObject, background != null);
		}
	}

	protected virtual void SetOverlayTheme(UISprite overlaySprite, GameColorTheme.GameColorThemeSettings themeSetting)
	{
		ApplyGameColorTheme theme = overlaySprite.GetOrAddComponent<ApplyGameColorTheme>();
		theme.applyColor = themeSetting;
		theme.ApplyColorTheme();
	}

	protected virtual UISprite GetBackground()
	{
		return GetComponent<UISprite>();
	}

	public void SetColor(Color color)
	{
		if (background)
		{
			background.color = color;
		}
	}

	public void ApplyColorTheme(GameColorTheme.GameColorThemeSettings setting)
	{
		SetColor(GameColorTheme.currentGameColorTheme.GetColor(setting));
	}

	/// <summary>
	/// Makes a child named Background that shows the sprite at the given size.
	/// </summary>
	public GameObject MakeDefaultSprite(DefaultSprite sprite, float width, float height)
	{
		GameObject child = NGUITools.AddChild(gameObject);
		child.name = "Background";
		UISprite widget = child.AddComponent<UISprite>();
		widget.spriteName = sprite.ToString();
		child.transform.localScale = new Vector3(width, height, 1f);
		return child;
	}
}
