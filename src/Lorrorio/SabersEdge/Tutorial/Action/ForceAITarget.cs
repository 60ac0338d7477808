/*
 * When enabled, finds the player character whose id matches _characterId and sets it as the target
 * controller's EnemyTarget.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ForceAITarget : MonoBehaviour
	{
		[SerializeField]
		private String _characterId;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			CharacterComponent character = gameplayManager.StageManager.PlayerManager.PlayerCharacters.FirstOrDefault(c => c.Character.Id == _characterId);
			// If no player character has the id, EnemyTarget keeps its previous value.
			if (character != null)
			{
				gameplayManager.StageManager.CommandManager.TargetController.EnemyTarget = character;
			}
		}
	}
}
