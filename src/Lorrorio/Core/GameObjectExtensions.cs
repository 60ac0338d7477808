using UnityEngine;

namespace Lorrorio.Core
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Puts the object and all its children, inactive ones too, on the layer.
        /// </summary>
        public static void SetLayerRecursively(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            Transform transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetLayerRecursively(layer);
            }
        }
    }
}
