/*
 * Themed trough widget built on NiceWidget. It lazily finds or creates its background sprite,
 * applies the Trough color theme, and sets up an overlay that uses the theme's trough sprite and
 * stretches over the background. It also runs in edit mode, so the overlay and background setup
 * can happen in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NiceTrough : NiceWidget
{
	[SerializeField]
	[HeaderTitle("NICE", "TROUGH")]
	private string header;

	private UISprite _background;

	public NiceWidget.BorderSettings troughBorderSettings = new NiceWidget.BorderSettings();

	/// <summary>
	/// Resolved on first access and cached, so GetBackground runs only once per instance unless the
	/// field is cleared.
	/// </summary>
	public override UISprite background
	{
		get
		{
			if (this._background == null)
			{
				this._background = this.GetBackground();
			}
			return this._background;
		}
	}

	protected void Start()
	{
		base.Start();
	}

	public override void UpdateColorTheme()
	{
		this.ApplyColorTheme(GameColorTheme.GameColorThemeSettings.Trough);
	}

	public override void OnSizeChange()
	{
		base.OnSizeChange();
	}

	public override void UpdateOverlay()
	{
		if (this.overlay)
		{
			this.SetOverlayTheme(this.overlay, GameColorTheme.GameColorThemeSettings.None);
			// The stretch is configured only when it is first created, so later changes to these
			// offsets will not reach existing overlays.
			if (this.overlayStretch == null)
			{
				this.overlayStretch = this.overlay.transform.GetOrAddComponent<UIStretch>();
				this.overlayStretch.widgetContainer = this.background;
				this.overlayStretch.style = UIStretch.Style.Both;
				// Insets the overlay 8 pixels on each side of the background and shifts it 0.5
				// units up on y.
				GameColorTheme.BorderSettings borderSettings = new GameColorTheme.BorderSettings(8, 8, 8, 8, new Vector3(0f, 0.5f, 0f));
				this.overlayStretch.pixelOffsets.top = borderSettings.top;
				this.overlayStretch.pixelOffsets.bottom = borderSettings.bottom;
				this.overlayStretch.pixelOffsets.left = borderSettings.left;
				this.overlayStretch.pixelOffsets.right = borderSettings.right;
				this.overlayStretch.transform.localPosition = borderSettings.positionOffset;
			}
		}
		base.UpdateOverlay();
	}

	protected override void SetOverlayTheme(UISprite overlaySprite, GameColorTheme.GameColorThemeSettings themeSetting)
	{
		ApplyGameColorTheme orAddComponent = overlaySprite.GetOrAddComponent<ApplyGameColorTheme>();
		overlaySprite.spriteName = GameColorTheme.currentGameColorTheme.troughSpriteName;
		// With fillCenter off, the sprite draws only its border, so the trough's content stays
		// visible through the overlay.
		overlaySprite.fillCenter = false;
		// setSprite is turned off so the theme component keeps the trough sprite name set just
		// above and changes only the color.
		orAddComponent.setSprite = false;
		orAddComponent.applyColor = themeSetting;
		orAddComponent.ApplyColorTheme();
	}

	public void SetColor(Color color)
	{
		base.SetColor(color);
	}

	/// <summary>
	/// Uses a UISprite on a child named "Background" when one exists; otherwise it creates a
	/// default 470 by 220 shadow sprite, and it logs an error and returns null if that fails.
	/// </summary>
	protected override UISprite GetBackground()
	{
		if (!this._background)
		{
			Transform transform = base.transform.FindChild("Background");
			if (transform)
			{
				UISprite component = transform.GetComponent<UISprite>();
				if (component)
				{
					return component;
				}
			}
		}
		GameObject gameObject = MakeDefaultSprite(NiceWidget.DefaultSprite.Background_Shadow2, 470f, 220f);
		if (gameObject == null)
		{
			Debug.LogError("Unable to make default sprite.");
			return null;
		}
		UISprite component2 = gameObject.GetComponent<UISprite>();
		if (component2 == null)
		{
			Debug.LogError("Unable to make window background.");
			return null;
		}
		return component2;
	}
}
