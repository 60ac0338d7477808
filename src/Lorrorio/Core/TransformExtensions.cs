using UnityEngine;

namespace Lorrorio.Core
{
    public static class TransformExtensions
    {
        /// <summary>
        /// Destroys every child at once, not at the frame's end, so the transform has no children
        /// when this returns.
        /// </summary>
        public static void DestroyAllChildrenImmediate(this Transform transform)
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Object.DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }
    }
}
