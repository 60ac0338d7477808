// Stand-in for NGUI's UIRect (NGUI plug-in): the base of widgets and panels, with the alpha and the four anchor
// points that the scripts set; anchors are held, not laid out.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: the transform it follows, where along that target (relative) and a pixel offset (absolute).</summary>
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint()
        {
        }

        public AnchorPoint(float relative)
        {
            this.relative = relative;
        }
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    protected virtual void OnEnable()
    {
    }

    /// <summary>The UI root above this object.</summary>
    public UIRoot root
    {
        get { return GetComponentInParent<UIRoot>(); }
    }

    public GameObject cachedGameObject
    {
        get { return gameObject; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    /// <summary>Anchors are re-read after their targets change; nothing is laid out here.</summary>
    public virtual void ResetAnchors()
    {
    }

    /// <summary>Told after the object is moved in the hierarchy; the stand-in keeps no cached parent.</summary>
    public virtual void ParentHasChanged()
    {
    }
}
