/*
 * When enabled, deactivates the registered game object if it is active, and when disabled
 * reactivates it if _restoreAtEnd is set.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetComponentActive : MonoBehaviour
    {
        [SerializeField]
        private string _component;

        [SerializeField]
        private bool _active;

        [SerializeField]
        private bool _restoreAtEnd;

        private void OnEnable()
        {
            var go = RegisterComponent.GetGameObject(_component);
            if (go.activeSelf)
            {
                go.SetActive(false);
            }
            else
            {
                // An object that was already inactive must not be switched on at the end, so
                // restoring stays off for the rest of this component's life.
                _restoreAtEnd = false;
            }
        }

        private void OnDisable()
        {
            if (_restoreAtEnd)
                RegisterComponent.GetGameObject(_component).SetActive(true);
        }
    }
}
