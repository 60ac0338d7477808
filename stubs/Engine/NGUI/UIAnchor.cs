// Stand-in for NGUI's UIAnchor (NGUI plug-in): Update places this object at a side of its container (a widget's
// rectangle, else the container's position; the UI root's virtual screen when there is none), moved by
// relativeOffset times the container's size, then disables itself when runOnlyOnce.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center
    }

    public Side side = Side.Center;

    public GameObject container;

    public Vector2 relativeOffset = Vector2.zero;

    /// <summary>As in NGUI, the anchor places the object once and then disables itself; enabling it places it again.</summary>
    public bool runOnlyOnce = true;

    private void Update()
    {
        Vector3 center;
        Vector2 size;
        Transform space;
        UIWidget widget = container != null ? container.GetComponent<UIWidget>() : null;
        if (widget != null)
        {
            Vector3[] corners = widget.localCorners;
            center = (corners[0] + corners[2]) * 0.5f;
            size = new Vector2(widget.width, widget.height);
            space = widget.transform;
        }
        else if (container != null)
        {
            center = Vector3.zero;
            size = Vector2.zero;
            space = container.transform;
        }
        else
        {
            UIRoot root = GetComponentInParent<UIRoot>();
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            size = root != null ? new Vector2(root.activeHeight * aspect, root.activeHeight) : new Vector2(Screen.width, Screen.height);
            center = Vector3.zero;
            space = root != null ? root.transform : null;
        }

        Vector2 at = SideFraction(side) + relativeOffset;
        Vector3 local = center + new Vector3(at.x * size.x, at.y * size.y, 0f);
        Vector3 world = space != null ? space.TransformPoint(local) : local;
        Transform t = transform;
        Vector3 pos = t.parent != null ? t.parent.InverseTransformPoint(world) : world;
        pos.z = t.localPosition.z;
        t.localPosition = pos;
        if (runOnlyOnce) enabled = false;
    }

    /// <summary>Where the side lies from the centre, in halves of the size: (-0.5, -0.5) bottom-left to (0.5, 0.5) top-right.</summary>
    private static Vector2 SideFraction(Side s)
    {
        float x = s == Side.BottomLeft || s == Side.Left || s == Side.TopLeft ? -0.5f
            : s == Side.BottomRight || s == Side.Right || s == Side.TopRight ? 0.5f : 0f;
        float y = s == Side.BottomLeft || s == Side.Bottom || s == Side.BottomRight ? -0.5f
            : s == Side.TopLeft || s == Side.Top || s == Side.TopRight ? 0.5f : 0f;
        return new Vector2(x, y);
    }
}
