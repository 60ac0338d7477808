/*
 * Completes a step when the skill tooltip opens or closes, as chosen by _opened. Only the event
 * type for that choice is registered, and its handler unregisters itself before calling Finish.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionSkillTooltipOpened : SuccessConditionBase
    {
        [SerializeField]
        private bool _opened;

        void OnEnable()
        {
            // True waits for SkillTooltipOpenedEvent and false waits for SkillTooltipClosedEvent;
            // the choice is read each time the component is enabled.
            if(_opened)
            {
                Messenger.Default.Register<SkillTooltipOpenedEvent>(this, OnSkillTooltipOpenedEvent);
            }
            else
            {
                Messenger.Default.Register<SkillTooltipClosedEvent>(this, OnSkillTooltipClosedEvent);
            }
        }

        void OnSkillTooltipOpenedEvent(SkillTooltipOpenedEvent evt)
        {
            Messenger.Default.Unregister<SkillTooltipOpenedEvent>(this, OnSkillTooltipOpenedEvent);
            Finish();
        }

        void OnSkillTooltipClosedEvent(SkillTooltipClosedEvent evt)
        {
            Messenger.Default.Unregister<SkillTooltipClosedEvent>(this, OnSkillTooltipClosedEvent);
            Finish();
        }
    }
}
