// Stand-in for GoKit's GoSpline: a path through nodes, followed in straight lines between them
// at an even speed (curved paths are walked straight as well).
using System;
using UnityEngine;

public class GoSpline
{
    readonly Vector3[] nodes;
    readonly float[] lengths;
    readonly float totalLength;

    public GoSpline(Vector3[] nodes, bool useStraightLines)
    {
        this.nodes = (Vector3[])nodes.Clone();
        lengths = new float[Math.Max(0, nodes.Length - 1)];
        for (int i = 0; i < lengths.Length; i++)
        {
            Vector3 d = nodes[i + 1] - nodes[i];
            lengths[i] = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            totalLength += lengths[i];
        }
    }

    /// <summary>The point at fraction t (0 to 1) of the path's length.</summary>
    internal Vector3 getPointOnPath(float t)
    {
        if (nodes.Length == 0)
        {
            return Vector3.zero;
        }
        if (totalLength <= 0f || t <= 0f)
        {
            return t >= 1f ? nodes[nodes.Length - 1] : nodes[0];
        }
        float distance = t * totalLength;
        for (int i = 0; i < lengths.Length; i++)
        {
            if (distance <= lengths[i] && lengths[i] > 0f)
            {
                return nodes[i] + (nodes[i + 1] - nodes[i]) * (distance / lengths[i]);
            }
            distance -= lengths[i];
        }
        return nodes[nodes.Length - 1];
    }
}
