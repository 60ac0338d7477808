/*
 * Completes a step when the world map dispatcher of the UI_MapButtons menu reports that the
 * configured screen closed.
 */
using UnityEngine;
using Lorrorio.SabersEdge;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionExitScreen : SuccessConditionBase
    {
        [SerializeField]
        private MenuType _screen;

        private void OnEnable()
        {
            UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
            menu.WorldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
        }

        /// <summary>
        /// Only a close of the configured screen counts. The listener is removed here rather than
        /// in a disable handler, so it stays attached until that close happens.
        /// </summary>
        private void OnScreenClosed(MenuType menuType)
        {
            if (menuType == this._screen)
            {
                UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
                menu.WorldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
                Finish();
            }
        }
    }
}
