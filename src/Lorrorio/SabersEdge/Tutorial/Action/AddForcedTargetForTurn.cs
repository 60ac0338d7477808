/*
 * When enabled, marks the listed enemies as forced targets for the current turn, looking each one
 * up by its position in the enemy list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class AddForcedTargetForTurn : MonoBehaviour
	{
		[SerializeField]
		List<int> _characterIndexes;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			List<CharacterComponent> enemies = gameplayManager.StageManager.PlayerManager.EnemyCharacters.ToList();
			foreach (int index in _characterIndexes)
			{
				// Indexes at or past the enemy count are skipped. With 2 enemies, index 2 is
				// ignored, while indexes 0 and 1 are used.
				if (index < enemies.Count)
				{
					gameplayManager.StageManager.CommandManager.TargetController.AddForcedTargetForTurn(enemies[index]);
				}
			}
		}
	}
}
