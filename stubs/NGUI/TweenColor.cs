// Stand-in for NGUI's TweenColor: tweens the color of the widget on the object or below it.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    internal override void Sample(float factor)
    {
        UIWidget widget = FindWidget();
        if (widget != null)
        {
            widget.color = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor), Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
        }
    }
}
