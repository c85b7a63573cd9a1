/*
 * In Awake, takes a colour from the current game colour theme, scales it, and writes it into the
 * from or to end of the sibling TweenColor.
 */
using UnityEngine;

[RequireComponent (typeof(TweenColor))]
public class SetTweenColorToGameColorTheme : MonoBehaviour {
	public enum FromOrTo {
		From,
		To
	}
	public FromOrTo fromOrTo;
	public GameColorTheme.GameColorThemeSettings colorToUse;
	[Tooltip ("Use the alpha that is already defined in the TweenColor, ignore the alpha defined in the color theme")]
	public bool preserveAlpha = false;
	private TweenColor tween;
	
	[Tooltip ("Multiply the color by this value, use this to get a brighter or darker shader of the color")]
	public float colorMultiply = 1;

	private void Awake ()
	{
		tween = gameObject.GetComponent (typeof(TweenColor)) as TweenColor;
		Color col = GameColorTheme.currentGameColorTheme.GetColor (colorToUse);
		
		// Scales only red, green and blue: (0.5, 0.4, 0.2) with colorMultiply 1.5 gives (0.75,
		// 0.6, 0.3). Channels can exceed 1 because Color doesn't clamp.
		col = new Color (col.r * colorMultiply, col.g * colorMultiply, col.b * colorMultiply, col.a);

		if (fromOrTo == FromOrTo.To)
		{
			if (preserveAlpha)
			{
				col.a = tween.to.a;
			}

			tween.to = col;
		}
		else
		{
			if (preserveAlpha)
			{
				col.a = tween.from.a;
			}
			
			tween.from = col;
		}
	}
}
