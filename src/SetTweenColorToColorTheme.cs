/*
 * Once in Awake, copies a colour from the current level's theme into either the from or the to
 * colour of the sibling TweenColor. It can keep that end's existing alpha.
 */
using UnityEngine;

[RequireComponent (typeof(TweenColor))]
public class SetTweenColorToColorTheme : MonoBehaviour {
	public enum FromOrTo {
		From,
		To
	}
	public FromOrTo fromOrTo;
	public ColorTheme colorToUse;
	[Tooltip ("Use the alpha that is already defined in the TweenColor, ignore the alpha defined in the color theme")]
	public bool preserveAlpha = false;
	private TweenColor tween;

	private void Awake ()
	{
		tween = gameObject.GetComponent (typeof(TweenColor)) as TweenColor;
		Color col;

		if (colorToUse == ColorTheme.ButtonColor)
		{
			col = LevelManager.CurrentLevel.buttons;
		}
		else
		if (colorToUse == ColorTheme.BackgroundColor)
		{
			col = LevelManager.CurrentLevel.background;
		}
		else
		if (colorToUse == ColorTheme.ReelColor)
		{
			col = LevelManager.CurrentLevel.reelsBG;
		}
		else
		if (colorToUse == ColorTheme.MachineLevelColor)
		{
			col = LevelManager.CurrentLevel.machineLevelColor;
		}
		else
		{
			// Theme values not matched above fall back to magenta.
			col = Color.magenta;
		}

		if (fromOrTo == FromOrTo.To)
		{
			// preserveAlpha keeps the tween's own alpha for the end being overwritten, so a to
			// alpha of 0 stays 0.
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
