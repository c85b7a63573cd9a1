// Stand-in for NGUI's NGUIMath: measures widgets from their transforms (rotation is ignored).
using UnityEngine;

public static class NGUIMath
{
    /// <summary>
    /// The box around the active widgets on and under trans, in trans's local space. Each widget
    /// spans its measured size around its own position; no widgets give an empty box at zero.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in widgets)
        {
            Vector2 half = w.MeasuredSize;
            half = new Vector2(half.x * 0.5f, half.y * 0.5f);
            Vector3 a = ToAncestorSpace(new Vector3(-half.x, -half.y, 0f), w.transform, trans);
            Vector3 b = ToAncestorSpace(new Vector3(half.x, half.y, 0f), w.transform, trans);
            min = new Vector3(Mathf.Min(min.x, Mathf.Min(a.x, b.x)), Mathf.Min(min.y, Mathf.Min(a.y, b.y)), Mathf.Min(min.z, Mathf.Min(a.z, b.z)));
            max = new Vector3(Mathf.Max(max.x, Mathf.Max(a.x, b.x)), Mathf.Max(max.y, Mathf.Max(a.y, b.y)), Mathf.Max(max.z, Mathf.Max(a.z, b.z)));
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }

    /// <summary>A point in t's local space, carried up through t's parents into ancestor's local space.</summary>
    static Vector3 ToAncestorSpace(Vector3 point, Transform t, Transform ancestor)
    {
        for (; t != null && t != ancestor; t = t.parent)
        {
            point = t.localPosition + Vector3.Scale(t.localScale, point);
        }
        return point;
    }
}
