// Stand-in for NGUI's TweenAlpha: tweens the alpha of the panel on the object, or else of the
// widget on the object or below it.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    float CurrentAlpha
    {
        get
        {
            UIPanel panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                return panel.alpha;
            }
            UIWidget widget = FindWidget();
            return widget != null ? widget.alpha : 1f;
        }
    }

    internal override void Sample(float factor)
    {
        float value = Lerp(from, to, factor);
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = value;
            return;
        }
        UIWidget widget = FindWidget();
        if (widget != null)
        {
            widget.alpha = value;
        }
    }

    /// <summary>
    /// Fades the object from its current alpha to the given one, adding a TweenAlpha when it has
    /// none; a duration of 0 or less sets the alpha at once.
    /// </summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenAlpha>();
        }
        tween.Restart(duration);
        tween.from = tween.CurrentAlpha;
        tween.to = alpha;
        if (duration <= 0f)
        {
            tween.Sample(1f);
            tween.enabled = false;
        }
        return tween;
    }
}
