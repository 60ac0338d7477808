/*
 * When enabled, turns the quest navigation view's fight buttons, scroll view and close button on
 * or off, according to _enable and the per-section flags.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableQuestNavigationMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _fightButtons = false;
		/// <summary>
		/// Passed as the second argument to EnableEncounters. It has an effect only when
		/// _fightButtons is set.
		/// </summary>
		[SerializeField]
		private bool _exceptCurrentFightButton = false;
		[SerializeField]
		private bool _scrollView = false;
		[SerializeField]
		private bool _closeButton = false;

		void OnEnable()
		{
			UIQuestNavigationView questNavigation = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");

			// Enable or disable fight buttons
			if (_fightButtons)
			{
				// Sections are handled independently, so setting only _scrollView leaves the fight
				// buttons as they are.
				questNavigation.EnableEncounters(_enable, _exceptCurrentFightButton);
			}

			// Enable or disable scroll view
			if (_scrollView)
			{
				questNavigation.EnableScrollView(_enable);
			}

			// Enable or disable close button
			if (_closeButton)
			{
				questNavigation.EnableCloseButton(_enable);
			}
		}
	}
}
