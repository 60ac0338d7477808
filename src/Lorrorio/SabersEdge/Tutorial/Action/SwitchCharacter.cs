/*
 * In Start, and so only once per object, fetches the crew character with the configured static id
 * from the current player and rotates the registered grid to it.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SwitchCharacter : MonoBehaviour
    {
        [SerializeField]
        private string _staticId;

        [SerializeField]
        private bool _instant;

        private void Awake()
        {
        }

        private void Start()
        {
            var character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(_staticId, false);
            var gridComponent = RegisterComponent.GetComponent<GridComponent>("Grid");
            gridComponent.Rotate(character);
        }
    }
}
