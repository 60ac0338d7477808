/*
 * When enabled, sets the grid manager's ForceCombo flag to the serialized value.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ForceCombo : MonoBehaviour
	{
		[SerializeField]
		bool _forceCombo = false;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			gameplayManager.GridManager.ForceCombo = _forceCombo;
		}
	}
}
