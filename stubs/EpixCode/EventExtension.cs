// Stand-in for the EpixCode event extensions: named events dispatched on a GameObject to the
// callbacks registered on it, and global events to every global listener of that name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class EventExtension
{
    static readonly List<EventRegistration> local = new List<EventRegistration>();
    static readonly List<EventRegistration> global = new List<EventRegistration>();

    /// <summary>The listener hears each event of that name dispatched on the dispatcher, while both live.</summary>
    public static void AddEventListener(GameObject listener, string eventName, GameObject dispatcher, Action<IEventObject> callback)
    {
        if (Find(local, dispatcher, eventName, listener, callback) == null)
        {
            local.Add(new EventRegistration { target = dispatcher, eventName = eventName, listener = listener, callback = callback });
        }
    }

    public static void RemoveEventListener(GameObject listener, string eventName, GameObject dispatcher, Action<IEventObject> callback)
    {
        local.Remove(Find(local, dispatcher, eventName, listener, callback));
    }

    /// <summary>Calls the callbacks registered for that event on this object, in the order they were added.</summary>
    public static void DispatchEvent(this GameObject target, string eventName)
    {
        Dispatch(local, target, new EventObject(target, eventName, new object[0]));
    }

    /// <summary>Calls every global listener of that event, higher priority first; target is the dispatcher.</summary>
    public static void DispatchGlobalEvent(this GameObject target, string eventName)
    {
        Dispatch(global, null, new EventObject(target, eventName, new object[0]));
    }

    /// <summary>Listens to a global event while the listener lives; higher priorities are called first.</summary>
    public static void AddGlobalEventListener(this MonoBehaviour listener, string eventName, Action<IEventObject> callback, int priority)
    {
        if (Find(global, null, eventName, listener, callback) != null)
        {
            return;
        }
        int index = 0;
        while (index < global.Count && global[index].priority >= priority)
        {
            index++;
        }
        global.Insert(index, new EventRegistration { eventName = eventName, listener = listener, callback = callback, priority = priority });
    }

    public static void RemoveGlobalEventListener(this MonoBehaviour listener, string eventName, Action<IEventObject> callback)
    {
        global.Remove(Find(global, null, eventName, listener, callback));
    }

    static EventRegistration Find(List<EventRegistration> list, GameObject target, string eventName, UnityEngine.Object listener, Action<IEventObject> callback)
    {
        foreach (EventRegistration r in list)
        {
            if (r.Matches(target, eventName, listener, callback))
            {
                return r;
            }
        }
        return null;
    }

    /// <summary>
    /// Calls the matching callbacks (target null matches global registrations); registrations of
    /// destroyed listeners or targets are dropped, and one removed during the dispatch is skipped.
    /// </summary>
    static void Dispatch(List<EventRegistration> list, GameObject target, EventObject e)
    {
        list.RemoveAll(r => !r.Alive);
        foreach (EventRegistration r in list.ToArray())
        {
            if (ReferenceEquals(r.target, target) && r.eventName == e.EventName && list.Contains(r) && r.Alive)
            {
                r.callback(e);
            }
        }
    }
}
