/*
 * When enabled, switches the grid manager's state machine to the serialized state, passing true as
 * the second argument.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ChangeGridState : MonoBehaviour
	{
		[SerializeField]
		GridState _state;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			gameplayManager.GridManager.StateMachine.ChangeState(_state, true);
		}
	}
}
