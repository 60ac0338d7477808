/*
 * When enabled, applies one on/off value, _enable, to the character screen sections whose flags
 * are set. These cover the navigation buttons, swipe, tabs, XP packs, rarity upgrade, skills,
 * skill upgrade, gear, and the set and equip buttons. Sections whose flag is false are not
 * touched. Several sections take an exception list that EnableTabs, EnablePacks, EnableSkills and
 * EnableWeapons receive with the value.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableCharacterScreenSections : MonoBehaviour
	{
		/// <summary>
		/// The single target state for every selected section. Each section flag below only decides
		/// whether that section is changed.
		/// </summary>
		[SerializeField]
		private bool _enable = false;

		// ---------- CHARACTER SECTION ---------
		[Header("Character")]
		[SerializeField]
		private bool _previousButton = false;
		[SerializeField]
		private bool _nextButton = false;
		[SerializeField]
		private bool _backButton = false;
		[SerializeField]
		private bool _swipe = false;
		[SerializeField]
		private bool _tabs = false;
		/// <summary>
		/// Tab indexes passed with _enable to EnableTabs. When tabs are disabled, these indexes
		/// also decide which tab notifiers stay shown.
		/// </summary>
		[SerializeField]
		private List<int> _tabsExceptionsIndexes;

		// ---------- DETAILS / TRAIN SECTION ---------
		[Header("Train")]
		[SerializeField]
		private bool _xpPacks = false;
		[SerializeField]
		private List<string> _xpPackExceptionsIds;
		[SerializeField]
		private bool _rarityUpgradeButton = false;

		// ---------- DETAILS / SKILLS SECTION ---------
		[Header("Skills")]
		[SerializeField]
		private bool _skills = false;
		[SerializeField]
		private List<AbilityType> _skillExceptions;
		[SerializeField]
		private bool _skillUpgradeButton = false;

		// ---------- DETAILS / EQUIPMENT SECTION ---------
		[Header("Equipment")]
		[SerializeField]
		private bool _gears = false;
		[SerializeField]
		private List<int> _gearsExceptionIndexes;
		[SerializeField]
		private bool _setButton = false;
		[SerializeField]
		private bool _equipButton = false;

		void OnEnable()
		{
			UICharacterScreenComponent characterScreen = RegisterComponent.GetComponent<UICharacterScreenComponent>("CharacterScreen");
			// Each lookup searches inactive children too, so panels for tabs not currently shown
			// are still found. The XP pack view is searched only under the train panel.
			UICharacterScreenDetailsComponent details = characterScreen.GetComponentsInChildren<UICharacterScreenDetailsComponent>(true)[0];
			UICharacterScreenDetailsTrainComponent train = characterScreen.GetComponentsInChildren<UICharacterScreenDetailsTrainComponent>(true)[0];
			UIXpPackView trainPacks = train.GetComponentsInChildren<UIXpPackView>(true)[0];
			UICharacterScreenDetailsSkillsComponent skills = characterScreen.GetComponentsInChildren<UICharacterScreenDetailsSkillsComponent>(true)[0];
			UICharacterScreenDetailsEquipmentComponent equipments = characterScreen.GetComponentsInChildren<UICharacterScreenDetailsEquipmentComponent>(true)[0];

			// Enable or disable previous button
			if (_previousButton)
			{
				details.EnablePreviousButton(_enable);
			}

			// Enable or disable next button
			if (_nextButton)
			{
				details.EnableNextButton(_enable);
			}

			// Enable or disable back button
			if (_backButton)
			{
				details.EnableBackButton(_enable);
			}

			// Enable or disable swipe
			if (_swipe)
			{
				details.EnableSwipe(_enable);
			}

			// Enable or disable tabs
			if (_tabs)
			{
				details.EnableTabs(_enable, _tabsExceptionsIndexes);
				if (!_enable)
				{
					// This loop only runs when tabs are being disabled, and it sets the notifiers
					// for tab indexes 0 to 2. With exceptions {1}, the notifier on tab 1 is shown
					// and those on tabs 0 and 2 are hidden. Enabling tabs leaves notifiers as they
					// were.
					for (int i = 0; i < 3; i++)
					{
						if (_tabsExceptionsIndexes.Contains(i))
						{
							details.EnableNotifier(true, i);
						}
						else
						{
							details.EnableNotifier(false, i);
						}
					}
				}
			}

			// Enable or disable xp packs
			if (_xpPacks)
			{
				trainPacks.EnablePacks(_enable, _xpPackExceptionsIds);
			}

			// Enable or disable rarity upgrade button
			if (_rarityUpgradeButton)
			{
				train.EnableRarityUpgrade(_enable);
			}

			// Enable or disable skills
			if (_skills)
			{
				skills.EnableSkills(_enable, _skillExceptions);
			}

			// Enable or disable skills upgrade button
			if (_skillUpgradeButton)
			{
				skills.EnableUpgradeButton(_enable);
			}

			// Enable or disable gears
			if (_gears)
			{
				equipments.EnableWeapons(_enable, _gearsExceptionIndexes);
			}

			// Enable or disable set button
			if (_setButton)
			{
				equipments.EnableSetButton(_enable);
			}

			// Enable or disable equipButton button
			if (_equipButton)
			{
				equipments.EnableEquipButton(_enable);
			}
		}
	}
}
