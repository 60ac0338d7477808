/*
 * Completes a step on the first LootPackPurchasedEvent while enabled. The handler unregisters
 * before Finish, and OnDisable unregisters as well for the case where the component is turned off
 * before any purchase.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionLootPackPurchased : SuccessConditionBase
    {
        private void OnEnable()
        {
            Messenger.Default.Register<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
        }

        private void OnDisable()
        {
            Messenger.Default.Unregister<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
        }

        private void OnLootPackPurchasedEvent(LootPackPurchasedEvent evt)
        {
            Messenger.Default.Unregister<LootPackPurchasedEvent>(this, OnLootPackPurchasedEvent);
            Finish();
        }
    }
}
