using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableWorldNavigationMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _worldMove = false;
		[SerializeField]
		private bool _arrows = false;

		/// <summary>
		/// Drag and arrows are set on their own, so one way to move can stay open while the other
		/// is locked.
		/// </summary>
		void OnEnable()
		{
			UIWorldOverviewMenuComponent worldNavigation = RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>("WorldOverviewMenu");

			// Enable or disable world move through drag gesture
			if (_worldMove)
			{
				worldNavigation.EnableDrag(_enable);
			}

			// Enable or disable world move through arrows
			if (_arrows)
			{
				worldNavigation.EnableArrows(_enable);
			}
		}
	}
}
