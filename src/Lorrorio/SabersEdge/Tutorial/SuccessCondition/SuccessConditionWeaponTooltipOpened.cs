/*
 * Completes a step once the tooltip registered as GearTooltip reaches the open state chosen by
 * _opened, polled every frame.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionWeaponTooltipOpened : SuccessConditionBase
    {
        [SerializeField]
        private bool _opened;

        private UIGearCardTooltipComponent _gearCardTooltip;
        

        void OnEnable()
        {
            _gearCardTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
            // Without a registered tooltip the step finishes immediately instead of waiting.
            if(_gearCardTooltip == null)
            {
                Finish();
            }
        }

        void Update()
        {
            if (_gearCardTooltip != null && _gearCardTooltip.IsOpen == _opened)
            {
                Finish();
            }            
        }
    }
}
