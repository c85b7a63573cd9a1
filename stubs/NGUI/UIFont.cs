// Stand-in for NGUI's UIFont: a bitmap font with no glyphs; never dynamic.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    UIFont mReplacement;

    public bool isDynamic
    {
        get { return false; }
    }

    /// <summary>The font this one hands over to; null unless set.</summary>
    public UIFont replacement
    {
        get { return mReplacement; }
        set { mReplacement = value; }
    }
}
