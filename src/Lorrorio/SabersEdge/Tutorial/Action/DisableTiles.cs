/*
 * When enabled, reshapes which tiles on the current cube face can be used. It first calls
 * ActivateTiles on the face, then deactivates every listed ability type, then unblocks and
 * reactivates the listed slot positions. Finally it rechecks edge groups between each face and the
 * face to its right.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class DisableTiles : MonoBehaviour
	{
		/// <summary>
		/// A slot coordinate used as SlotComponents[x][y] on the current face.
		/// </summary>
		[Serializable]
		struct Position
		{
			public int x;
			public int y;
		}

		[SerializeField]
		List<AbilityType> _disabledTypes = null;
		[SerializeField]
		List<Position> _exceptions;

		void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			// Activation comes first, so the deactivations below are applied on top of it rather
			// than being undone by it.
			gameplayManager.GridManager.GridComponent.CurrentCubeFace.Face.ActivateTiles();

			foreach (AbilityType disabledType in _disabledTypes)
			{
				gameplayManager.GridManager.GridComponent.CurrentCubeFace.Face.DeactivateTiles(disabledType);
			}

			// Exceptions are applied after deactivation, so a listed slot ends up usable even when
			// its type was just disabled. A null list is allowed and skips this step.
			if (_exceptions != null)
			{
				foreach (Position pos in _exceptions)
				{
					gameplayManager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents[pos.x][pos.y].Tile.IsBlocked = false;
					gameplayManager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents[pos.x][pos.y].Tile.OnGridActivate();
				}
			}

			// Each face is checked only against its right neighbour. Faces with no right neighbour
			// are skipped.
			foreach (GridFaceComponent faceComponent in gameplayManager.GridManager.GridComponent.Faces)
			{
				GridFaceComponent right = gameplayManager.GridManager.GridComponent.GetAdjacentFace(faceComponent, BoardDirection.EBoardDirection.RIGHT);
				if (right != null)
				{
					faceComponent.CheckEdgeGroup(right);
				}
			}
		}
	}
}
