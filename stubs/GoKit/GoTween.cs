// Stand-in for GoKit's GoTween: one run of a GoTweenConfig on a target. The config keeps no
// state of its own, so one config can start many runs.
using System;

internal sealed class GoTween : AbstractGoTween
{
    readonly object target;
    readonly float duration;
    readonly GoTweenConfig config;
    object[] startValues;
    float elapsed;

    internal GoTween(object target, float duration, GoTweenConfig config)
    {
        this.target = target;
        this.duration = duration;
        this.config = config;
    }

    /// <summary>Start values are read when the delay is over; a destroyed target ends the run silently.</summary>
    internal override bool update(float deltaTime)
    {
        UnityEngine.Object unityTarget = target as UnityEngine.Object;
        if (!ReferenceEquals(unityTarget, null) && !unityTarget)
        {
            return false;
        }
        elapsed += deltaTime;
        if (elapsed < config.delay)
        {
            return true;
        }
        if (startValues == null)
        {
            startValues = new object[config.properties.Count];
            for (int i = 0; i < startValues.Length; i++)
            {
                startValues[i] = config.properties[i].begin(target);
            }
        }
        float t = duration <= 0f ? 1f : Math.Min(1f, (elapsed - config.delay) / duration);
        float eased = t >= 1f ? 1f : Ease(config.easeType, t);
        for (int i = 0; i < startValues.Length; i++)
        {
            config.properties[i].apply(target, startValues[i], eased);
        }
        if (config.updateHandler != null)
        {
            config.updateHandler(this);
        }
        if (t < 1f)
        {
            return true;
        }
        if (config.completeHandler != null)
        {
            config.completeHandler(this);
        }
        return false;
    }

    static float Ease(GoEaseType easeType, float t)
    {
        switch (easeType)
        {
            case GoEaseType.QuadIn:
                return t * t;
            case GoEaseType.QuadOut:
                return t * (2f - t);
            case GoEaseType.QuadInOut:
                return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            default:
                return t;
        }
    }
}
