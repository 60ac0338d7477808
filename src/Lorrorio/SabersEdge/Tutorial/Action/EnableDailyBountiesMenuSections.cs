/*
 * When enabled, turns the daily bounties view's scroll view and exit button on or off, according
 * to _enable and the per-section flags.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableDailyBountiesMenuSections : MonoBehaviour
	{
		/// <summary>
		/// Applied only to sections whose flag is true. The other sections keep their current
		/// state.
		/// </summary>
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _scrollView = false;
		[SerializeField]
		private bool _exitButton = false;

		public void OnEnable()
		{
			UIDailyBountiesView dailyBountiesView = RegisterComponent.GetComponent<UIDailyBountiesView>("DailyBountiesView");

			// Enable or disable scroll view
			if (_scrollView)
			{
				dailyBountiesView.SetScrollViewEnabled(_enable);
			}

			// Enable or disable exit button
			if (_exitButton)
			{
				dailyBountiesView.SetExitButtonEnabled(_enable);
			}
		}
	}
}
