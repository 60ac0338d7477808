// Stands in for the game's server: a subscription the player bought, handing out one day's reward at a time.
using System;

namespace Lorrorio.GameServer
{
    public class SubscriptionState
    {
        /// <summary>
        /// The in-app item that was bought.
        /// </summary>
        public string IapItemId { get; set; }

        /// <summary>
        /// Its Subscription template, whose reward ids are the days' rewards.
        /// </summary>
        public string SubscriptionId { get; set; }

        /// <summary>
        /// Days whose reward went to the inbox so far.
        /// </summary>
        public int DaysDelivered { get; set; }

        /// <summary>
        /// The server day (UTC) of the last delivery; null before the first.
        /// </summary>
        public DateTime? LastDeliveryDay { get; set; }
    }
}
