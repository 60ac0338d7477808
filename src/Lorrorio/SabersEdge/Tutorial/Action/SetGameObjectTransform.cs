/*
 * When enabled, overwrites the registered object's local position, rotation and scale with the
 * configured values, with rotation given as Euler angles in degrees. Scale is always written, so
 * it must be set even when only position matters.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetGameObjectTransform : MonoBehaviour
    {
        [SerializeField]
        private string _component;

        [SerializeField]
        private Vector3 pos;
        [SerializeField]
        private Vector3 rot;
        [SerializeField]
        private Vector3 scl;

        private void OnEnable()
        {
            GameObject go = RegisterComponent.GetGameObject(_component);
            go.transform.localPosition = pos;
            go.transform.localRotation = Quaternion.Euler(rot);
            go.transform.localScale = scl;
        }
    }
}
