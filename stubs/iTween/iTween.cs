// Stand-in for iTween: value tweens run as a component on the target, driven by the host's frame
// loop, reporting through SendMessage.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only four curves exist in this stub, while iTween's EaseType names many more, and a string
    /// naming any other makes Enum.Parse throw an ArgumentException.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo
    }

    float from;
    float to;
    float duration = 1f;
    float delay;
    EaseType easeType = EaseType.easeOutExpo;
    bool ignoreTimeScale;
    float startedAt;
    string onUpdate;
    GameObject onUpdateTarget;
    string onComplete;
    GameObject onCompleteTarget;
    object onCompleteParams;
    bool stopped;

    /// <summary>
    /// Tweens a float from "from" to "to" over "time" seconds (default 1) after "delay", easing by
    /// "easetype" (default easeOutExpo), sending each value to "onupdate" on "onupdatetarget" and
    /// then "oncomplete" (with "oncompleteparams") to "oncompletetarget"; both targets default
    /// to the target. Keys are matched without regard to case.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        if (!target)
        {
            return;
        }
        Hashtable lower = new Hashtable();
        foreach (DictionaryEntry entry in args)
        {
            lower[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.from = ToFloat(lower["from"], 0f);
        tween.to = ToFloat(lower["to"], 0f);
        tween.duration = ToFloat(lower["time"], 1f);
        tween.delay = ToFloat(lower["delay"], 0f);
        if (lower["easetype"] is EaseType)
        {
            tween.easeType = (EaseType)lower["easetype"];
        }
        else if (lower["easetype"] is string)
        {
            tween.easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)lower["easetype"], true);
        }
        tween.ignoreTimeScale = lower["ignoretimescale"] != null && Convert.ToBoolean(lower["ignoretimescale"], CultureInfo.InvariantCulture);
        tween.onUpdate = lower["onupdate"] as string;
        tween.onUpdateTarget = lower["onupdatetarget"] as GameObject ?? target;
        tween.onComplete = lower["oncomplete"] as string;
        tween.onCompleteTarget = lower["oncompletetarget"] as GameObject ?? target;
        tween.onCompleteParams = lower["oncompleteparams"];
        tween.startedAt = tween.Clock();
    }

    /// <summary>Removes every tween on the target without completing it.</summary>
    public static void Stop(GameObject target)
    {
        if (!target)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static float ToFloat(object value, float fallback)
    {
        return value == null ? fallback : Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }

    float Clock()
    {
        return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
    }

    void Update()
    {
        if (stopped)
        {
            return;
        }
        float running = Clock() - startedAt - delay;
        if (running < 0f)
        {
            return;
        }
        float t = duration <= 0f ? 1f : Math.Min(1f, running / duration);
        float value = t >= 1f ? to : from + (to - from) * Ease(t);
        if (!string.IsNullOrEmpty(onUpdate) && onUpdateTarget)
        {
            onUpdateTarget.SendMessage(onUpdate, value, SendMessageOptions.DontRequireReceiver);
        }
        if (t < 1f || stopped)
        {
            return;
        }
        stopped = true;
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget)
        {
            onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(this);
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.easeInExpo:
                return (float)Math.Pow(2.0, 10.0 * (t - 1.0));
            case EaseType.easeOutExpo:
                return 1f - (float)Math.Pow(2.0, -10.0 * t);
            case EaseType.easeInOutExpo:
                if (t < 0.5f)
                {
                    return 0.5f * (float)Math.Pow(2.0, 10.0 * (2.0 * t - 1.0));
                }
                return 1f - 0.5f * (float)Math.Pow(2.0, -10.0 * (2.0 * t - 1.0));
            default:
                return t;
        }
    }
}
