/*
 * When enabled, picks a player or enemy character by its index in the list and calls
 * SetForceAbilityType on its buff modifiers with _forced and _abilityType.
 */
using System;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ForceAbilityType : MonoBehaviour
	{
		[SerializeField]
		private bool _forced = false;
		[SerializeField]
		private AbilityType _abilityType;
		[SerializeField]
		private int _index = 0;
		/// <summary>
		/// True picks from PlayerCharacters, false from EnemyCharacters.
		/// </summary>
		[SerializeField]
		private bool _player;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			CharacterComponent character = null;
			if (_player)
			{
				// An index at or past the count leaves character null, so nothing is applied. With
				// 3 enemies, _index 3 is skipped.
				if (gameplayManager.StageManager.PlayerManager.PlayerCharacters.Count() > _index)
				{
					character = gameplayManager.StageManager.PlayerManager.PlayerCharacters.ToList()[_index];
				}
			}
			else
			{
				if (gameplayManager.StageManager.PlayerManager.EnemyCharacters.Count() > _index)
				{
					character = gameplayManager.StageManager.PlayerManager.EnemyCharacters.ToList()[_index];
				}
			}

			if (character != null)
			{
				// _forced is passed as it stands, so a false value also goes to
				// SetForceAbilityType along with _abilityType.
				character.BuffModifiers.SetForceAbilityType(_forced, _abilityType);
			}
		}
	}
}
