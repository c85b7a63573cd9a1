// Stand-in for NGUI's UIGrid: places its children in cells of cellWidth by cellHeight, in
// child order or by name, on Start, on Reposition and on the Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public enum Center
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Center center = Center.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool repositionNow;
    public bool sorted;
    public bool hideInactive = true;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>
    /// Lays the children out in lines of maxPerLine (one line when 0), rightwards then down for
    /// Horizontal, downwards then right for Vertical; Center moves the block onto the grid's origin.
    /// </summary>
    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (!hideInactive || child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        if (sorted)
        {
            list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
        }
        int x = 0;
        int y = 0;
        float maxX = 0f;
        float minY = 0f;
        foreach (Transform t in list)
        {
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z)
                : new Vector3(cellWidth * y, -cellHeight * x, t.localPosition.z);
            t.localPosition = pos;
            maxX = Mathf.Max(maxX, pos.x);
            minY = Mathf.Min(minY, pos.y);
            if (maxPerLine > 0 && ++x >= maxPerLine)
            {
                x = 0;
                ++y;
            }
        }
        float shiftX = center == Center.Horizontal || center == Center.Both ? -maxX * 0.5f : 0f;
        float shiftY = center == Center.Vertical || center == Center.Both ? -minY * 0.5f : 0f;
        if (shiftX != 0f || shiftY != 0f)
        {
            foreach (Transform t in list)
            {
                t.localPosition = t.localPosition + new Vector3(shiftX, shiftY, 0f);
            }
        }
    }

    /// <summary>
    /// Same as Reposition(); every caller passes false, and what the flag meant in the
    /// project's NGUI build is not known, so it changes nothing.
    /// </summary>
    public void Reposition(bool arg)
    {
        Reposition();
    }
}
