// Stand-in for GoKit's GoTweenConfig: what a tween changes, how it eases, and whom it calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoTweenConfig
{
    internal readonly List<GoTweenProperty> properties = new List<GoTweenProperty>();
    internal GoEaseType easeType = GoEaseType.Linear;
    internal float delay;
    internal Action<AbstractGoTween> completeHandler;
    internal Action<AbstractGoTween> updateHandler;

    /// <summary>Moves the target Transform along the path; relative paths are offsets from its start position.</summary>
    public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType, Transform lookTarget)
    {
        properties.Add(new GoPositionPathProperty(path, isRelative));
        return this;
    }

    /// <summary>Tweens a float property or field of the target, found by name.</summary>
    public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative)
    {
        properties.Add(new GoFloatProperty(propertyName, endValue, isRelative));
        return this;
    }

    public GoTweenConfig setEaseType(GoEaseType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public GoTweenConfig setDelay(float seconds)
    {
        delay = seconds;
        return this;
    }

    public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
    {
        completeHandler = onComplete;
        return this;
    }

    public GoTweenConfig onUpdate(Action<AbstractGoTween> onUpdate)
    {
        updateHandler = onUpdate;
        return this;
    }
}
