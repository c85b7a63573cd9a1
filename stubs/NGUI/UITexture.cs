// Stand-in for NGUI's UITexture: keeps its texture and UV rectangle and draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    Texture mTexture;
    Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }
}
