// Stand-in for NGUI's UILabel: keeps its text and draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
    string mText = "";
    int mLineWidth;
    int mMaxLineCount;

    /// <summary>Null is kept as an empty string, as NGUI does.</summary>
    public string text
    {
        get { return mText; }
        set { mText = value == null ? "" : value; }
    }

    public int lineWidth
    {
        set { mLineWidth = value; }
    }

    public int maxLineCount
    {
        set { mMaxLineCount = value; }
    }

    /// <summary>
    /// The printed size in units of the label's scale: the characters of the longest line by
    /// the number of lines (at most maxLineCount when that is set); (1, 1) for no text, as NGUI.
    /// </summary>
    public Vector2 relativeSize
    {
        get
        {
            if (mText.Length == 0)
            {
                return new Vector2(1f, 1f);
            }
            string[] lines = mText.Replace("\r", "").Split('\n');
            int count = lines.Length;
            if (mMaxLineCount > 0 && count > mMaxLineCount)
            {
                count = mMaxLineCount;
            }
            int longest = 0;
            for (int i = 0; i < count; i++)
            {
                longest = Mathf.Max(longest, lines[i].Length);
            }
            return new Vector2(longest, count);
        }
    }

    internal override Vector2 MeasuredSize
    {
        get { return relativeSize; }
    }
}
