// Stand-in plumbing for the EpixCode event extensions: one registered callback, local (on a target
// object) or global.
using System;
using UnityEngine;

internal sealed class EventRegistration
{
    internal GameObject target;
    internal string eventName;
    internal UnityEngine.Object listener;
    internal Action<IEventObject> callback;
    internal int priority;

    /// <summary>False once the listener or the target object has been destroyed.</summary>
    internal bool Alive
    {
        get
        {
            bool listenerGone = !ReferenceEquals(listener, null) && !listener;
            bool targetGone = !ReferenceEquals(target, null) && !target;
            return !listenerGone && !targetGone;
        }
    }

    internal bool Matches(GameObject target, string eventName, UnityEngine.Object listener, Action<IEventObject> callback)
    {
        return ReferenceEquals(this.target, target) && this.eventName == eventName
            && ReferenceEquals(this.listener, listener) && Equals(this.callback, callback);
    }
}
