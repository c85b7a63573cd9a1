// Stand-in for NGUI's UIAtlas: a list of named sprites, with no texture behind them.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name = "";
    }

    List<Sprite> mSprites = new List<Sprite>();

    public List<Sprite> spriteList
    {
        get { return mSprites; }
    }
}
