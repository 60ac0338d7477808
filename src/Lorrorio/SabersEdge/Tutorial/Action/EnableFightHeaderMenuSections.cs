/*
 * When enabled, turns the fight header's settings and faction buttons on or off, according to
 * _enable and the per-button flags.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableFightHeaderMenuSections : MonoBehaviour
	{
		/// <summary>
		/// The value given to every selected button. A button whose flag is false is left
		/// unchanged.
		/// </summary>
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _settingsButton = false;	
		[SerializeField]
		private bool _factionButton = false;

		public void OnEnable()
		{
			UIFightHeaderComponent fightHeaderComponent = RegisterComponent.GetComponent<UIFightHeaderComponent>("FightHeader");

			// Enable or disable settings button
			if (_settingsButton)
			{
				fightHeaderComponent.EnableSettingsButton(_enable);
			}

			// Enable or disable faction button
			if (_factionButton)
			{
				fightHeaderComponent.EnableFactionButton(_enable);
			}
		}
	}
}
