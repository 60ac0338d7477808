/*
 * Each time it is enabled, sets the referenced game object's active state to _active.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetGameObjectActive : MonoBehaviour
    {
        [SerializeField]
        private GameObject _gameObject;

        [SerializeField]
        private bool _active;

        private void OnEnable()
        {
            _gameObject.SetActive(_active);
        }
    }
}
