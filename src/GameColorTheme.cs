using UnityEngine;

/// <summary>
/// The colours and sprites that themed widgets take. The game has one theme.
/// </summary>
public class GameColorTheme
{
	public enum GameColorThemeSettings
	{
		None,
		Trough
	}

	/// <summary>
	/// Pixel insets of a themed overlay and the shift of its position.
	/// </summary>
	public class BorderSettings
	{
		public int left;
		public int right;
		public int top;
		public int bottom;
		public Vector3 positionOffset;

		public BorderSettings(int left, int right, int top, int bottom, Vector3 positionOffset)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
			this.positionOffset = positionOffset;
		}
	}

	private static readonly GameColorTheme theme = new GameColorTheme();

	public string troughSpriteName = "Trough";
	private Color troughColor = new Color(0.2f, 0.1f, 0.3f, 1f);

	public static GameColorTheme currentGameColorTheme
	{
		get { return theme; }
	}

	/// <summary>
	/// The colour of a setting; None leaves a widget untinted.
	/// </summary>
	public Color GetColor(GameColorThemeSettings setting)
	{
		return setting == GameColorThemeSettings.Trough ? troughColor : Color.white;
	}
}
