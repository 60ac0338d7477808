/*
 * Completes a step on the first LootChestSequenceFinishedEvent received after enable. The handler
 * drops its registration before calling Finish, so later events of the same type are not handled.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionLootPackChestSequenceFinished : SuccessConditionBase
    {
        private void OnEnable()
        {
            Messenger.Default.Register<LootChestSequenceFinishedEvent>(this, OnLootChestSequenceFinishedEvent);
        }

        private void OnLootChestSequenceFinishedEvent(LootChestSequenceFinishedEvent evt)
        {
            Messenger.Default.Unregister<LootChestSequenceFinishedEvent>(this, OnLootChestSequenceFinishedEvent);
            Finish();
        }
    }
}
