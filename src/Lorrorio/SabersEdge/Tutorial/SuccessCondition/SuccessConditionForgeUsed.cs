/*
 * Completes a step on the first ForgeUsedEvent after enable. The handler unregisters before
 * Finish, so a repeated event is not handled again.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionForgeUsed : SuccessConditionBase
    {
        private void OnEnable()
        {
            Messenger.Default.Register<ForgeUsedEvent>(this, OnForgeUsedEvent);
        }

        private void OnForgeUsedEvent(ForgeUsedEvent evt)
        {
            Messenger.Default.Unregister<ForgeUsedEvent>(this, OnForgeUsedEvent);
            base.Finish();
        }
    }
}
