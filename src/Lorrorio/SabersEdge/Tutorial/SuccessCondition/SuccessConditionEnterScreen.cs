/*
 * Completes a step when the world map dispatcher reports that the configured screen opened. The
 * listener is attached on enable and detached on disable, both through the dispatcher of the menu
 * registered as UI_MapButtons.
 */
using UnityEngine;
using Lorrorio.SabersEdge;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionEnterScreen : SuccessConditionBase
    {
        [SerializeField]
        private MenuType screen;

        private void OnEnable()
        {
            UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
            menu.WorldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
        }

        private void OnDisable()
        {
            UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
            menu.WorldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
        }

        private void OnScreenOpened(MenuType menuType)
        {
            // Other screens are ignored, and the listener stays attached until the component is
            // disabled.
            if (menuType == this.screen)
            {
                Finish();
            }
        }
    }
}
