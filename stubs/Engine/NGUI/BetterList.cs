// Stand-in for NGUI's BetterList<T> (NGUI plug-in): the list type that UIGrid.GetChildList returns, with its
// public size and indexer.
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
    private readonly List<T> mItems = new List<T>();

    public int size
    {
        get { return mItems.Count; }
    }

    public T this[int i]
    {
        get { return mItems[i]; }
    }

    internal void Add(T item)
    {
        mItems.Add(item);
    }

    public IEnumerator<T> GetEnumerator()
    {
        return mItems.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
