/*
 * When enabled, looks up a game object in the registry by id and sets its active state to _active.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetRegisteredGameObjectActive : MonoBehaviour
    {
        [SerializeField]
        private string _id;

        [SerializeField]
        private bool _active;

        private void OnEnable()
        {
            RegisterComponent.GetGameObject(_id).SetActive(_active);
        }
    }
}
