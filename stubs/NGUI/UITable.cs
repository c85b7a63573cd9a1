// Stand-in for NGUI's UITable: stacks its active children downwards, each as tall as the
// widgets it holds, in child order or by name.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public enum Direction
    {
        Down
    }

    public bool sorted;

    void Start()
    {
        Reposition();
    }

    /// <summary>
    /// Puts each active child's widget bounds (scaled by the child's scale) below the previous
    /// one's, left edges at x = 0, top at y = 0.
    /// </summary>
    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                list.Add(child);
            }
        }
        if (sorted)
        {
            list.Sort(delegate(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
        }
        float offset = 0f;
        foreach (Transform t in list)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
            Vector3 center = Vector3.Scale(b.center, t.localScale);
            Vector3 size = Vector3.Scale(b.size, t.localScale);
            float left = center.x - Mathf.Abs(size.x) * 0.5f;
            float top = center.y + Mathf.Abs(size.y) * 0.5f;
            t.localPosition = new Vector3(-left, -offset - top, t.localPosition.z);
            offset += Mathf.Abs(size.y);
        }
    }
}
