/*
 * Completes a tutorial step when an encounter ends with the configured outcome, listening for
 * EncounterEndedEvent from the time the component is enabled.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionEncounterEnded : SuccessConditionBase
    {
        [SerializeField]
        private bool _victory;

        void OnEnable()
        {
            Messenger.Default.Register<EncounterEndedEvent>(this, OnEncounterEnded);
        }

        void OnEncounterEnded(EncounterEndedEvent evt)
        {
            // An outcome that does not match keeps the registration, so later encounters are still
            // checked.
            if (evt.Victory == this._victory)
            {
                Messenger.Default.Unregister<EncounterEndedEvent>(this, OnEncounterEnded);
                Finish();
            }
        }
    }
}
