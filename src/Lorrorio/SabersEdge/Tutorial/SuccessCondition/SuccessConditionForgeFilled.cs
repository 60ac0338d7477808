/*
 * Completes a step on the first ForgeFilledEvent after enable. The handler unregisters before
 * Finish, so a repeated event is not handled again.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionForgeFilled : SuccessConditionBase
    {
        private void OnEnable()
        {
            Messenger.Default.Register<ForgeFilledEvent>(this, OnForgeFilledEvent);
        }

        private void OnForgeFilledEvent(ForgeFilledEvent evt)
        {
            Messenger.Default.Unregister<ForgeFilledEvent>(this, OnForgeFilledEvent);
            base.Finish();
        }
    }
}
