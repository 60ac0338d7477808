/*
 * Completes a step when GachaScreenLoadedEvent arrives. Registration spans enable to disable, and
 * the handler also unregisters at once, so only the first event calls Finish.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionGachaOpened : SuccessConditionBase
    {
        private void OnEnable()
        {
            Messenger.Default.Register<GachaScreenLoadedEvent>(this, OnGachaOpened);
        }

        private void OnDisable()
        {
            // Covers the component being disabled before the event arrives.
            Messenger.Default.Unregister<GachaScreenLoadedEvent>(this, OnGachaOpened);
        }

        private void OnGachaOpened(GachaScreenLoadedEvent gachaEvent)
        {
            Messenger.Default.Unregister<GachaScreenLoadedEvent>(this, OnGachaOpened);
            base.Finish();
        }
    }
}
