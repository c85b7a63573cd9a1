// Stand-in for NGUI's UIWidget: keeps its color and alpha and draws nothing. As in NGUI 2, a
// widget's size is its transform's local scale times its relative size.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// <summary>The nearest UIPanel on this object or above it.</summary>
    public UIPanel panel
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                UIPanel p = t.GetComponent<UIPanel>();
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }
    }

    /// <summary>Rounds the local position and scale to whole pixels.</summary>
    public virtual void MakePixelPerfect()
    {
        Transform t = transform;
        Vector3 pos = t.localPosition;
        t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
        Vector3 scale = t.localScale;
        t.localScale = new Vector3(Mathf.Round(scale.x), Mathf.Round(scale.y), scale.z);
    }

    /// <summary>The widget's size in units of its local scale (a label measures its text).</summary>
    internal virtual Vector2 MeasuredSize
    {
        get { return new Vector2(1f, 1f); }
    }
}
