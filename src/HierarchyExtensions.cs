using UnityEngine;

/// <summary>
/// ReParent puts an object under a new parent at the parent's origin: local position zero, no
/// local rotation, scale one. A null parent moves it to the scene root.
/// </summary>
public static class HierarchyExtensions
{
    public static void ReParent(this Transform transform, Transform parent)
    {
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    public static void ReParent(this Transform transform, GameObject parent)
    {
        transform.ReParent(parent != null ? parent.transform : null);
    }

    public static void ReParent(this GameObject gameObject, Transform parent)
    {
        gameObject.transform.ReParent(parent);
    }

    public static void ReParent(this GameObject gameObject, GameObject parent)
    {
        gameObject.transform.ReParent(parent != null ? parent.transform : null);
    }
}
