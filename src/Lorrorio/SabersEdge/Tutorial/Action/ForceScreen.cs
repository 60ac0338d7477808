/*
 * When enabled, opens the serialized menu through the main menu's button event unless it is
 * already the active menu.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ForceScreen : MonoBehaviour
	{
		[SerializeField]
		private MenuType screen;

		private void OnEnable()
		{
			// Skipping when the menu is already active avoids invoking the click event a second
			// time for the same screen.
			if (UIMainMenuComponent.ActiveMenu != screen)
			{
				UIMainMenuComponent uiMainMenu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
				uiMainMenu.WorldMapEventDispatcher.OnMenuButtonClicked.Invoke(screen);
			}
		}
	}
}
