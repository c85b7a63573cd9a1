// Stand-in for NGUI's UIPanel: keeps its alpha; there is no geometry to rebuild.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float mAlpha = 1f;

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>Nothing is drawn here, so there is nothing to rebuild.</summary>
    public void Refresh()
    {
    }
}
