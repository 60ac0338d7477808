/*
 * Completes a step at one stage of the XP pack menu flow, chosen by _xpPackMenuEvent. OnEnable
 * registers only for the message type that matches the chosen stage. Each handler unregisters its
 * own type before calling Finish, so only the first such message counts, and a registration made
 * on enable lasts until its message arrives.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionXpPackMenuEvent : SuccessConditionBase
    {
        [SerializeField]
        private XpPackMenuEvent _xpPackMenuEvent;

        /// <summary>
        /// Each value maps to one message type in OnEnable: popup opened, pack selected, quantity
        /// confirmed, and upgrade purchased.
        /// </summary>
        public enum XpPackMenuEvent
        {
            XpPackPopupOpened,
            PackSelected,
            QuantityConfirmed,
            XpUpgradePurchased
        }

        void OnEnable()
        {
            // A value outside the four cases registers nothing, so this class then never calls
            // Finish.
            switch(_xpPackMenuEvent)
            {
                case XpPackMenuEvent.XpPackPopupOpened:
                    Messenger.Default.Register<XpPackPopupOpenedEvent>(this, OnXpPackPopupOpenedEvent);
                    break;
                case XpPackMenuEvent.PackSelected:
                    Messenger.Default.Register<XpPackPopupPackSelectedEvent>(this, OnXpPackPopupPackSelectedEvent);
                    break;
                case XpPackMenuEvent.QuantityConfirmed:
                    Messenger.Default.Register<XpPackPopupQuantityConfirmedEvent>(this, OnXpPackPopupQuantityConfirmedEvent);
                    break;
                case XpPackMenuEvent.XpUpgradePurchased:
                    Messenger.Default.Register<XpUpgradePurchasedEvent>(this, OnXpUpgradePurchasedEvent);
                    break;
            }
        }

        /// <summary>
        /// The four handlers differ only in the message type they unregister.
        /// </summary>
        void OnXpPackPopupOpenedEvent(XpPackPopupOpenedEvent evt)
        {
            Messenger.Default.Unregister<XpPackPopupOpenedEvent>(this, OnXpPackPopupOpenedEvent);
            Finish();
        }

        void OnXpPackPopupPackSelectedEvent(XpPackPopupPackSelectedEvent evt)
        {
            Messenger.Default.Unregister<XpPackPopupPackSelectedEvent>(this, OnXpPackPopupPackSelectedEvent);
            Finish();
        }

        void OnXpPackPopupQuantityConfirmedEvent(XpPackPopupQuantityConfirmedEvent evt)
        {
            Messenger.Default.Unregister<XpPackPopupQuantityConfirmedEvent>(this, OnXpPackPopupQuantityConfirmedEvent);
            Finish();
        }

        void OnXpUpgradePurchasedEvent(XpUpgradePurchasedEvent evt)
        {
            Messenger.Default.Unregister<XpUpgradePurchasedEvent>(this, OnXpUpgradePurchasedEvent);
            Finish();
        }
    }
}
