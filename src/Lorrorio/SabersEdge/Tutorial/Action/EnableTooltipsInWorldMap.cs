using UnityEngine;

// Get World Map Tooltip gesture trigger
// Get Prefight Map Tooltip gesture trigger
// Enable or Disable tooltip triggering
namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableTooltipsInWorldMap : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		/// <summary>
		/// Tooltips on both cameras are set to the same state; a missing camera or component
		/// throws.
		/// </summary>
		void OnEnable()
		{
			TooltipGestureRecognizerComponent worldMapTooltips = RegisterComponent.GetComponent<TooltipGestureRecognizerComponent>("PreFightRenderCam");
			worldMapTooltips.enabled = _enable;

			TooltipGestureRecognizerComponent preFightMapTooltips = GameObject.FindGameObjectWithTag("UI_Camera").GetComponent<TooltipGestureRecognizerComponent>();
			preFightMapTooltips.enabled = _enable;
		}
	}
}
