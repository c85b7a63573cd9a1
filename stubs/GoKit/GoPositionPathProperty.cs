// Stand-in for GoKit's position path property: moves a Transform along a GoSpline.
using System;
using UnityEngine;

/// <summary>
/// Takes the Transform's start position; a relative path is offset from it.
/// </summary>
internal sealed class GoPositionPathProperty : GoTweenProperty
{
    readonly GoSpline path;
    readonly bool isRelative;

    internal GoPositionPathProperty(GoSpline path, bool isRelative)
    {
        this.path = path;
        this.isRelative = isRelative;
    }

    internal override object begin(object target)
    {
        Transform transform = target as Transform;
        if (transform == null)
        {
            throw new ArgumentException("positionPath needs a Transform target, not " + target);
        }
        return transform.position;
    }

    internal override void apply(object target, object startValue, float t)
    {
        Vector3 point = path.getPointOnPath(t);
        ((Transform)target).position = isRelative ? (Vector3)startValue + point : point;
    }
}
