/*
 * Polls every frame and calls Finish on each frame that the active menu is MenuType.None.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionIsInWorldMap : SuccessConditionBase
    {
        void Update()
        {
            if (UIMainMenuComponent.ActiveMenu == MenuType.None)
            {
                base.Finish();
            }
        }
    }
}
