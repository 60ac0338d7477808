/*
 * When enabled, applies one on/off value to selected sections of the character screen's list:
 * filters, character input and scroll view. Sections whose flag is unset are left untouched.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableCharacterScreenListSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _filters = false;
		[SerializeField]
		private bool _characters = false;
		/// <summary>
		/// Passed along with _enable only when _characters is set.
		/// </summary>
		[SerializeField]
		private List<string> _characterExceptionIds;
		[SerializeField]
		private bool _scrollView = false;

		void OnEnable()
		{
			UICharacterScreenComponent characterScreen = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");
			// Passing true makes the search include inactive children, so the list is found even
			// while it is hidden.
			UICharacterScreenListComponent list = characterScreen.GetComponentsInChildren<UICharacterScreenListComponent>(true)[0];

			// Enable or disable filters
			if (_filters)
			{
				list.EnableFilters(_enable);
			}

			// Enable or disable characters
			if (_characters)
			{
				list.EnableCharactersInput(_enable, _characterExceptionIds);
			}

			// Enable or disable scroll view
			if (_scrollView)
			{
				list.EnableScrollView(_enable);
			}
		}
	}
}
