using System;
using System.Collections.Generic;

/// <summary>
/// Named events. A listener gets null for no value, the value itself for one, and the object[] for
/// several.
/// </summary>
public class EventDispatcher : Singletons<EventDispatcher>
{
    private Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();

    public void AddListenerTrigger(string name, Action<object> callBack)
    {
        List<Action<object>> list;
        if (!listeners.TryGetValue(name, out list))
        {
            list = new List<Action<object>>();
            listeners[name] = list;
        }
        list.Add(callBack);
    }

    public void RemoveListenerTrigger(string name, Action<object> callBack)
    {
        List<Action<object>> list;
        if (listeners.TryGetValue(name, out list))
        {
            list.Remove(callBack);
        }
    }

    public void InvokeTrigger(string name, params object[] values)
    {
        List<Action<object>> list;
        if (!listeners.TryGetValue(name, out list))
        {
            return;
        }
        object value = null;
        if (values != null && values.Length == 1)
        {
            value = values[0];
        }
        else if (values != null && values.Length > 1)
        {
            value = values;
        }
        // A copy, so a listener may add or remove listeners while the event runs.
        foreach (Action<object> callBack in list.ToArray())
        {
            callBack(value);
        }
    }
}
