// Stand-in for NGUI's UIStretch (NGUI plug-in): Stretch (also run each Update) sizes the widget on this object,
// or scales the object when it has none, to its container - a widget, a panel, or else the UI root's virtual
// screen - along the axes that the style names.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public Style style = Style.None;

    /// <summary>The object whose widget or panel gives the size; the UI root's screen when unset.</summary>
    public GameObject container;

    public Vector2 relativeSize = Vector2.one;

    private void Update()
    {
        Stretch();
    }

    public void Stretch()
    {
        if (style == Style.None) return;
        Vector2 size = ContainerSize();
        float w = size.x * relativeSize.x;
        float h = size.y * relativeSize.y;
        bool horizontal = style == Style.Horizontal || style == Style.Both;
        bool vertical = style == Style.Vertical || style == Style.Both;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            if (horizontal) widget.width = Mathf.RoundToInt(w);
            if (vertical) widget.height = Mathf.RoundToInt(h);
            return;
        }
        Vector3 scale = transform.localScale;
        if (horizontal) scale.x = w;
        if (vertical) scale.y = h;
        transform.localScale = scale;
    }

    private Vector2 ContainerSize()
    {
        if (container != null)
        {
            UIWidget w = container.GetComponent<UIWidget>();
            if (w != null) return new Vector2(w.width, w.height);
            UIPanel p = container.GetComponent<UIPanel>();
            if (p != null) return p.GetViewSize();
        }
        float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
        UIRoot root = GetComponentInParent<UIRoot>();
        if (root == null) return new Vector2(Screen.width, Screen.height);
        return new Vector2(root.activeHeight * aspect, root.activeHeight);
    }
}
