/*
 * Polls each frame and completes the step while the current player's active crew holds a character
 * whose Id equals _characterId.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using System.Linq;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionPrefightCharacterAdded : SuccessConditionBase
    {
        [SerializeField]
        private string _characterId;

        void Update()
        {
            if (DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Any((Character c) => c.Id == this._characterId))
            {
                Finish();
            }
        }
    }
}
