// Stand-in for NGUI's UISprite: keeps its atlas, sprite name and type and draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced
    }

    UIAtlas mAtlas;
    string mSpriteName = "";
    Type mType = Type.Simple;
    bool mFillCenter = true;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    public Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    public bool fillCenter
    {
        get { return mFillCenter; }
        set { mFillCenter = value; }
    }
}
