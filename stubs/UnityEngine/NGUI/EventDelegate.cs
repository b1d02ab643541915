// Stand-in for the UI library's callback list entries (EventDelegate) and its list type (BetterList).
using System.Collections;
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_Callback;

    public EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    public void Execute()
    {
        if (m_Callback != null)
        {
            m_Callback();
        }
    }

    // Adds the callback to the list unless it is there already.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
        {
            if (d.m_Callback == callback)
            {
                return d;
            }
        }
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // Walks a copy, so callbacks that edit the list don't change this pass; NGUI walks the
        // live list and drops one-shot entries, which don't exist here.
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
        }
    }
}

public class BetterList<T> : IEnumerable<T>
{
    readonly List<T> m_Items = new List<T>();

    public int size
    {
        get { return m_Items.Count; }
    }

    public T this[int index]
    {
        get { return m_Items[index]; }
    }

    public void Add(T item)
    {
        m_Items.Add(item);
    }

    public bool Remove(T item)
    {
        return m_Items.Remove(item);
    }

    public IEnumerator<T> GetEnumerator()
    {
        return m_Items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
