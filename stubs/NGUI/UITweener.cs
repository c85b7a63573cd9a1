// Stand-in for NGUI's UITweener: moves a value from `from` to `to` over `duration` seconds
// (after `delay`) on the frame loop, then sends callWhenFinished to eventReceiver and turns
// itself off. A tween plays while it is enabled, as NGUI's do.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted;
    float mStartTime;
    float mFactor;
    bool mForward = true;
    int mPlays;

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime)
        {
            return;
        }
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += mForward ? step : -step;
        // A small margin so that a whole number of frames ends the tween on its last frame.
        bool finished = mForward ? mFactor >= 0.9999f : mFactor <= 0.0001f;
        if (!finished)
        {
            Sample(mFactor);
            return;
        }
        mFactor = mForward ? 1f : 0f;
        Sample(mFactor);
        int plays = mPlays;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
        // The receiver may have played the tween again; then it keeps running.
        if (plays == mPlays)
        {
            enabled = false;
        }
    }

    /// <summary>Plays on from where the tween is, forward or backward; Reset first to play from the start.</summary>
    public void Play(bool forward)
    {
        mForward = forward;
        mPlays++;
        enabled = true;
    }

    /// <summary>Goes back to the start of the current direction (from when forward) and applies it.</summary>
    public void Reset()
    {
        mStarted = false;
        mPlays++;
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor);
    }

    /// <summary>Sets the tweened value for a factor from 0 (from) to 1 (to).</summary>
    internal abstract void Sample(float factor);

    /// <summary>Restarts a tween from its start, as NGUI's Begin does, without finish messages.</summary>
    internal void Restart(float newDuration)
    {
        duration = newDuration;
        mStarted = false;
        mFactor = 0f;
        mForward = true;
        mPlays++;
        eventReceiver = null;
        callWhenFinished = null;
        enabled = true;
    }

    /// <summary>The widget on the object or below it, active or not, for the color and alpha tweens.</summary>
    internal UIWidget FindWidget()
    {
        UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
        return widgets.Length > 0 ? widgets[0] : null;
    }

    internal static float Lerp(float from, float to, float factor)
    {
        return from + (to - from) * factor;
    }
}
