/*
 * When enabled, clears the grid's connectivity controller through Clear, passing false.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ClearConnections: MonoBehaviour
	{
		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			gameplayManager.GridManager.GridComponent.ConnectivityController.Clear(false);
		}
	}
}
