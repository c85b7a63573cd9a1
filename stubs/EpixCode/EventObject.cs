// Stand-in for the EpixCode event object: what a listener is told about the event it receives.
using System;

internal sealed class EventObject : IEventObject
{
    readonly object dispatcher;
    readonly string eventName;
    readonly object[] parameters;

    internal EventObject(object dispatcher, string eventName, object[] parameters)
    {
        this.dispatcher = dispatcher;
        this.eventName = eventName;
        this.parameters = parameters;
    }

    public object Dispatcher
    {
        get { return dispatcher; }
    }

    public string EventName
    {
        get { return eventName; }
    }

    public object[] Params
    {
        get { return parameters; }
    }

    /// <summary>The parameter at the index, or null when there is none.</summary>
    public object GetParam(int aIndex)
    {
        return aIndex >= 0 && aIndex < parameters.Length ? parameters[aIndex] : null;
    }

    public override string ToString()
    {
        return "Event " + eventName + " from " + (dispatcher == null ? "nobody" : dispatcher.ToString());
    }
}
