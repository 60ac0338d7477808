/*
 * Completes a step when the faction popup opens or closes, as chosen by _opened. Only the event
 * type for that choice is registered, and its handler unregisters itself before calling Finish.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionFactionPopupOpened : SuccessConditionBase
    {
        [SerializeField]
        private bool _opened;

        void OnEnable()
        {
            // True waits for FactionPopupOpenedEvent and false waits for FactionPopupClosedEvent;
            // the choice is read each time the component is enabled.
            if (_opened)
            {
                Messenger.Default.Register<FactionPopupOpenedEvent>(this, OnFactionPopupOpenedEvent);
            }
            else
            {
                Messenger.Default.Register<FactionPopupClosedEvent>(this, OnFactionPopupClosedEvent);
            }
        }

        void OnFactionPopupOpenedEvent(FactionPopupOpenedEvent evt)
        {
            Messenger.Default.Unregister<FactionPopupOpenedEvent>(this, OnFactionPopupOpenedEvent);
            Finish();
        }

        void OnFactionPopupClosedEvent(FactionPopupClosedEvent evt)
        {
            Messenger.Default.Unregister<FactionPopupClosedEvent>(this, OnFactionPopupClosedEvent);
            Finish();
        }
    }
}
