// Stand-in for NGUI's EventDelegate (global namespace): a callback kept in a tween's onFinished list.
using System.Collections.Generic;

/// <summary>
/// Execute and Set return nothing here, while NGUI's return a success flag and the new delegate.
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    Callback m_Callback;

    public EventDelegate(Callback call) { m_Callback = call; }

    public void Execute() { m_Callback?.Invoke(); }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        Set(list, callback == null ? null : new EventDelegate(callback));
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        list.Clear();
        if (del != null) list.Add(del);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var del in list.ToArray()) del.Execute();
    }
}
