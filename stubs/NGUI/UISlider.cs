// Stand-in for NGUI's UISlider: keeps its value, scales the foreground to it along the
// slider's direction, and tells onValueChange when the value changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical
    }

    public delegate void OnValueChange(float val);

    public Transform foreground;
    public Direction direction = Direction.Horizontal;
    public OnValueChange onValueChange;

    float mValue = 1f;
    bool mMeasured;
    Vector3 mFullSize;

    /// <summary>
    /// Clamped to 0..1. The foreground's scale when the value is first set counts as full; the
    /// foreground is set to that times the value.
    /// </summary>
    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (foreground != null && !mMeasured)
            {
                mMeasured = true;
                mFullSize = foreground.localScale;
            }
            if (val == mValue)
            {
                return;
            }
            mValue = val;
            if (foreground != null)
            {
                Vector3 scale = foreground.localScale;
                if (direction == Direction.Horizontal)
                {
                    scale.x = mFullSize.x * val;
                }
                else
                {
                    scale.y = mFullSize.y * val;
                }
                foreground.localScale = scale;
            }
            if (onValueChange != null)
            {
                onValueChange(val);
            }
        }
    }
}
