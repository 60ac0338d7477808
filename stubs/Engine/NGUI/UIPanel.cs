// Stand-in for NGUI's UIPanel (NGUI plug-in): holds alpha and the clip region (base region plus offset)
// that the scroll views move; its size and corners come from the clip region, or from the UI root's screen
// when it does not clip. Nothing is drawn.
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping
    {
        None,
        TextureMask,
        SoftClip,
        ConstrainButDontClip
    }

    [SerializeField]
    private float mAlpha = 1f;
    [SerializeField]
    private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField]
    private Vector2 mClipOffset = Vector2.zero;

    public Clipping clipping = Clipping.None;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    /// <summary>Centre (x, y) and size (z, w) of the clip region, in the panel's space, before the offset.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    /// <summary>Moves the clip region; a scroll view shifts it opposite to the panel's own move.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The region seen through the panel, in its own space: centre (x, y) and size (z, w).</summary>
    internal Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (clipping != Clipping.None) return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
            return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
        }
    }

    public float width
    {
        get { return GetViewSize().x; }
    }

    public float height
    {
        get { return GetViewSize().y; }
    }

    /// <summary>The corners of the seen region in world space: bottom-left, top-left, top-right, bottom-right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z;
            float y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z;
            float y1 = y0 + cr.w;
            Transform t = transform;
            return new[]
            {
                t.TransformPoint(new Vector3(x0, y0, 0f)),
                t.TransformPoint(new Vector3(x0, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y1, 0f)),
                t.TransformPoint(new Vector3(x1, y0, 0f))
            };
        }
    }

    /// <summary>True when some of the widget lies inside the clip region of this panel and of every clipping panel above it.</summary>
    public bool IsVisible(UIWidget w)
    {
        if (w == null) return false;
        Vector3[] corners = w.worldCorners;
        for (UIPanel p = this; p != null; p = p.transform.parent != null ? p.transform.parent.GetComponentInParent<UIPanel>() : null)
        {
            if (p.clipping == Clipping.None || p.clipping == Clipping.ConstrainButDontClip) continue;
            Vector4 cr = p.finalClipRegion;
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector3 corner in corners)
            {
                Vector3 local = p.transform.InverseTransformPoint(corner);
                minX = Mathf.Min(minX, local.x);
                minY = Mathf.Min(minY, local.y);
                maxX = Mathf.Max(maxX, local.x);
                maxY = Mathf.Max(maxY, local.y);
            }
            if (maxX < cr.x - cr.z * 0.5f || minX > cr.x + cr.z * 0.5f) return false;
            if (maxY < cr.y - cr.w * 0.5f || minY > cr.y + cr.w * 0.5f) return false;
        }
        return true;
    }

    /// <summary>Asks for the panel's geometry to be rebuilt; nothing is drawn, so nothing waits for it.</summary>
    public void SetDirty()
    {
    }

    /// <summary>The clip size when clipping, else the UI root's virtual screen (its height by the screen's aspect).</summary>
    internal Vector2 GetViewSize()
    {
        if (clipping != Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
        UIRoot root = GetComponentInParent<UIRoot>();
        if (root == null) return new Vector2(Screen.width, Screen.height);
        float h = root.activeHeight;
        return new Vector2(h * aspect, h);
    }
}
