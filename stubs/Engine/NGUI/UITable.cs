// Stand-in for NGUI's UITable (NGUI plug-in): Reposition lays the active children out in rows of `columns`
// (0: one row), each cell as wide and high as the largest widget bounds in its column and row plus padding on
// each side, ordered by name when sorting is Alphabetic; then it calls onReposition.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITable : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Sorting
    {
        None,
        Alphabetic
    }

    public int columns = 0;
    public Sorting sorting = Sorting.None;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;

    public OnReposition onReposition;

    private void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        var children = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (!hideInactive || child.gameObject.activeSelf) children.Add(child);
        }
        if (sorting == Sorting.Alphabetic) children = children.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();

        int count = children.Count;
        int cols = columns > 0 ? columns : Mathf.Max(count, 1);
        int rows = (count + cols - 1) / cols;
        var bounds = new Bounds[count];
        var colWidth = new float[cols];
        var rowHeight = new float[Mathf.Max(rows, 1)];
        for (int i = 0; i < count; ++i)
        {
            bounds[i] = ChildBounds(children[i]);
            colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
            rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
        }

        float yOffset = 0f;
        for (int row = 0; row < rows; ++row)
        {
            float xOffset = 0f;
            for (int col = 0; col < cols; ++col)
            {
                int i = row * cols + col;
                if (i >= count) break;
                Transform t = children[i];
                Bounds b = bounds[i];
                t.localPosition = new Vector3(xOffset + padding.x - b.min.x, -(yOffset + padding.y) - b.max.y, t.localPosition.z);
                xOffset += colWidth[col] + padding.x * 2f;
            }
            yOffset += rowHeight[row] + padding.y * 2f;
        }
        if (onReposition != null) onReposition();
    }

    /// <summary>Bounds of the child's widgets in the table's space, relative to the child's position.</summary>
    private Bounds ChildBounds(Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>(true);
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in widgets)
        {
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = transform.InverseTransformPoint(corner) - child.localPosition;
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}
