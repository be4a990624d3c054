// Stand-in for NGUI's EventDelegate (Tasharen NGUI 3.x): a callback kept in a list and invoked on
// the event (tween finished, trigger released).
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        // A callback may change the list (add or set another delegate), so it runs over a copy.
        foreach (EventDelegate del in list.ToArray())
            if (del != null) del.Execute();
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        var del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }
}
