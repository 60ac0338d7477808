using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnablePrefightMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _fightButton = false;
		[SerializeField]
		private bool _cancelButton = false;
		[SerializeField]
		private bool _difficultyButton = false;
		[SerializeField]
		private bool _scrollView = false;
		[SerializeField]
		private bool _characters = false;
		[SerializeField]
		private List<string> _characterIdExceptions;
		[SerializeField]
		private bool _playerTeamSlots = false;
		[SerializeField]
		private bool _playerTeamTooltips = false;
		[SerializeField]
		private bool _enemyTeamTooltips = false;

		/// <summary>
		/// Only the ticked sections change; _enable says which way.
		/// </summary>
		void OnEnable()
		{
			UIPrefightScreenComponent preFightScreen = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");

			// Enable or disable fightButton
			if (_fightButton)
			{
				preFightScreen.EnableFightButton(_enable);
			}

			// Enable or disable cancelButton
			if (_cancelButton)
			{
				preFightScreen.EnableCancelButton(_enable);
			}

			// Enable or disable difficultyButton
			if (_difficultyButton)
			{
				preFightScreen.EnableDifficultyButton(_enable);
			}

			// Enable or disable scroll view
			if (_scrollView)
			{
				preFightScreen.EnableScrollView(_enable);
			}

			// Enable or disable characters
			if (_characters)
			{
				// The character ids in the exception list are passed on with the flag.
				preFightScreen.EnableCharacters(_enable, _characterIdExceptions);
			}

			// Enable or disable player team slots
			if (_playerTeamSlots)
			{
				preFightScreen.EnableBoardSlots(_enable);
			}

			// Enable or disable player team tooltips
			if (_playerTeamTooltips)
			{
				// The second argument is true for the player team and false for the enemy team.
				preFightScreen.EnableTeamTooltips(_enable, true);
			}

			// Enable or disable enemy team tooltips
			if (_enemyTeamTooltips)
			{
				preFightScreen.EnableTeamTooltips(_enable, false);
			}
		}
	}
}
