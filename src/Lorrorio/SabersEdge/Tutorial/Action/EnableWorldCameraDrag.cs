using UnityEngine;

// Enable/Disable the drag gesture recognizer for the world map camera
namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableWorldCameraDrag : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		/// <summary>
		/// Sets the world map camera drag gestures on or off each time the step becomes active.
		/// </summary>
		void OnEnable()
		{
			WorldMap.WorldUtils.ToggleSagaMapGestures(_enable);
		}
	}
}
