/*
 * When enabled, switches tile tooltips on or off across slot grids. It covers every grid face
 * frame when _allFaces is set, and only the current cube face otherwise. Slots listed in
 * _exceptions get the opposite value. ProcessSlots applies this per grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableTilesTooltips : MonoBehaviour
	{
		/// <summary>
		/// A slot coordinate matched against the loop indexes in ProcessSlots.
		/// </summary>
		[Serializable]
		struct Position
		{
			public int x;
			public int y;
		}

		[SerializeField]
		private List<Position> _exceptions;
		[SerializeField]
		private bool _enable = false;
		/// <summary>
		/// The same exception coordinates apply to every face processed.
		/// </summary>
		[SerializeField]
		private bool _allFaces = false;

		private void OnEnable()
		{
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");

			if (_allFaces)
			{
				foreach (GridFaceFrameComponent faceComponent in gameplayManager.GridManager.GridComponent.GridFaceFrames)
				{
					ProcessSlots(faceComponent.Face.SlotComponents);
				}
			}
			else
			{
				ProcessSlots(gameplayManager.GridManager.GridComponent.CurrentCubeFace.Face.SlotComponents);
			}
		}

		/// <summary>
		/// The inner loop bound is read per column, so columns of different lengths are handled.
		/// </summary>
		private void ProcessSlots(SlotComponent[][] slotComponents)
		{
			for (int x = 0; x < slotComponents.Length; x++)
			{
				for (int y = 0; y < slotComponents[x].Length; y++)
				{
					// Exception slots get the inverse. With _enable true and exception (0,1),
					// every tooltip is active except slot [0][1].
					if (_exceptions.Any(p => p.x == x && p.y == y) == true)
					{
						slotComponents[x][y].Tile.SetTooltipComponentActive(!_enable);
					}
					else
					{
						slotComponents[x][y].Tile.SetTooltipComponentActive(_enable);
					}
				}
			}
		}
	}
}
