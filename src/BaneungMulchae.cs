using UnityEngine;
using EventList = System.Collections.Generic.List<(UnityEngine.GameObject key, System.Action action, float priority)>;

/// <summary>
/// Object that takes presses from IpryuckJojulja. Others can hang handlers on its press and
/// release, keyed by a GameObject so they can be taken off again.
/// </summary>
public class BaneungMulchae : SunserMulchae
{
    public bool m_Pressed;

    // Each list stays sorted by priority; equal priorities keep the order they were added in.
    EventList m_DownEvents = new EventList();
    EventList m_UpEvents = new EventList();

    public virtual void ActionDown(Vector3 mousePosition)
    {
        m_Pressed = true;
        RunEvents(m_DownEvents);
    }

    public virtual void ActionUp(Vector3 mousePosition)
    {
        m_Pressed = false;
        RunEvents(m_UpEvents);
    }

    public virtual void ActionStay(Vector3 mousePosition)
    {
    }

    /// <summary>
    /// The handler runs on every press (Down) or release (Up) until it is removed; lower priorities
    /// run first. The same handler (key and delegate method) already there is not added again.
    /// </summary>
    public void AddEvent(ActionType type, GameObject key, System.Action action, float priority = 0)
    {
        var events = GetEvents(type);
        if (events.Exists(e => e.key == key && e.action.Method == action.Method))
            return;
        int index = events.Count;
        while (index > 0 && events[index - 1].priority > priority)
            index--;
        events.Insert(index, (key, action, priority));
    }

    public void RemoveEvent(ActionType type, GameObject key)
    {
        GetEvents(type).RemoveAll(e => e.key == key);
    }

    public void RemoveAllEvents()
    {
        m_DownEvents.Clear();
        m_UpEvents.Clear();
    }

    EventList GetEvents(ActionType type)
    {
        return type == ActionType.Down ? m_DownEvents : m_UpEvents;
    }

    void RunEvents(EventList events)
    {
        // A copy, since a handler may add or remove events.
        foreach (var e in events.ToArray())
            e.action();
    }
}
