/*
 * Tutorial step that, on enable, sets every in-crew character's CrewState back to InCrew and
 * clears the player's tracked character positions for the configured quest type.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action {
	public class ClearActiveCharacters : MonoBehaviour {
		[SerializeField]private QuestType _type;
		
		private void OnEnable ()
		{
			foreach (Character character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
			{
				character.CrewState = CharacterCrewState.InCrew;
			}
            DataManager.Instance.CurrentPlayer.Tracking.ClearCharacterPositions(_type);
        }
	}
}
