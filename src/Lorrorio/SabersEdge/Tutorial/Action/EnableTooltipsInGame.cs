/*
 * When enabled, turns the tooltip gesture recognizer on or off for the grid, stage and UI cameras,
 * chosen by flags. Each camera is found by tag through SetCameraTooltipsEnabled.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableTooltipsInGame : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;
		/// <summary>
		/// Each flag maps to one camera tag: _grid to MainCamera, _stage to Stage_Camera and _ui to
		/// UI_Camera.
		/// </summary>
		[SerializeField]
		private bool _ui = false;
		[SerializeField]
		private bool _grid = false;
		[SerializeField]
		private bool _stage = false;

		private void OnEnable()
		{
			// enable grid tooltips
			if (_grid)
			{
				SetCameraTooltipsEnabled("MainCamera", _enable);
			}

			// enable stage tooltips
			if (_stage)
			{
				SetCameraTooltipsEnabled("Stage_Camera", _enable);
			}

			// enable ui tooltips
			if (_ui)
			{
				SetCameraTooltipsEnabled("UI_Camera", _enable);
			}
		}

		/// <summary>
		/// Nothing changes if no object has the tag, or if the object has no
		/// TooltipGestureRecognizerComponent.
		/// </summary>
		private void SetCameraTooltipsEnabled(string cameraTag, bool enabled)
		{
			GameObject cameraGameObject = GameObject.FindGameObjectWithTag(cameraTag);
			if (cameraGameObject != null)
			{
				TooltipGestureRecognizerComponent gridTooltipsComponent = cameraGameObject.GetComponent<TooltipGestureRecognizerComponent>();
				if (gridTooltipsComponent != null)
				{
					gridTooltipsComponent.enabled = enabled;
				}
			}
		}
	}
}
