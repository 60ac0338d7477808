// Stand-in for NGUI's UIGrid (NGUI plug-in): Reposition orders the active children (by name when sorting is
// Alphabetic, by onCustomSort when Custom, else in child order) and places them cellWidth/cellHeight apart,
// starting a new line after maxPerLine; then it calls onReposition.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Custom
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    public OnReposition onReposition;
    public System.Comparison<Transform> onCustomSort;

    private bool mReposition;

    /// <summary>Set to true to reposition on the next Update.</summary>
    public bool repositionNow
    {
        get { return mReposition; }
        set { if (value) mReposition = true; }
    }

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (mReposition) Reposition();
    }

    /// <summary>The children that the grid lays out, in layout order.</summary>
    public BetterList<Transform> GetChildList()
    {
        var children = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (!hideInactive || child.gameObject.activeSelf) children.Add(child);
        }
        IEnumerable<Transform> ordered = children;
        if (sorting == Sorting.Alphabetic)
        {
            ordered = children.OrderBy(t => t.name, System.StringComparer.Ordinal);
        }
        else if (sorting == Sorting.Custom && onCustomSort != null)
        {
            ordered = children.OrderBy(t => t, Comparer<Transform>.Create(onCustomSort));
        }
        var list = new BetterList<Transform>();
        foreach (Transform t in ordered) list.Add(t);
        return list;
    }

    public Transform GetChild(int index)
    {
        BetterList<Transform> list = GetChildList();
        return index < list.size ? list[index] : null;
    }

    public void Reposition()
    {
        mReposition = false;
        BetterList<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.size; ++i)
        {
            Transform t = list[i];
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        if (onReposition != null) onReposition();
    }
}
