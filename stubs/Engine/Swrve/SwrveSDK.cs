// Stand-in for the Swrve SDK (analytics and in-app messages): events are queued in memory only, as when the
// Swrve servers cannot be reached; nothing is sent, no campaign is downloaded and no message is shown.
namespace Swrve
{
    using System;
    using System.Collections.Generic;
    using Swrve.Messaging;
    using UnityEngine;

    public class SwrveSDK
    {
        private const string UserIdKey = "Swrve.UserId";

        private readonly List<SwrveQueuedEvent> _queued = new List<SwrveQueuedEvent>();
        private string _userId;

        public ISwrveMessageListener GlobalMessageListener { get; set; }

        public ISwrveCustomButtonListener GlobalCustomButtonListener { get; set; }

        public ISwrvePushNotificationListener PushNotificationListener { get; set; }

        /// <summary>The user the events are attributed to: the configured one once Init has run, else the
        /// id the SDK made for this device.</summary>
        public string UserId
        {
            get
            {
                if (string.IsNullOrEmpty(_userId))
                {
                    _userId = PlayerPrefs.GetString(UserIdKey, string.Empty);
                    if (string.IsNullOrEmpty(_userId))
                    {
                        _userId = Guid.NewGuid().ToString();
                        PlayerPrefs.SetString(UserIdKey, _userId);
                    }
                }
                return _userId;
            }
        }

        /// <summary>Stand-in only: the events recorded and not sent, oldest first.</summary>
        public IList<SwrveQueuedEvent> QueuedEvents
        {
            get { return _queued.AsReadOnly(); }
        }

        internal void Init(int appId, string apiKey, SwrveConfig config)
        {
            if (config != null && !string.IsNullOrEmpty(config.UserId)) _userId = config.UserId;
            Queue("session_start", null, null);
        }

        public void NamedEvent(string name, Dictionary<string, string> payload = null)
        {
            Queue("event", name, payload);
        }

        public void UserUpdate(Dictionary<string, string> attributes)
        {
            Queue("user", null, attributes);
        }

        public void CurrencyGiven(string givenCurrency, double amount)
        {
            Queue("currency_given", givenCurrency, new Dictionary<string, string> { { "given_amount", amount.ToString(System.Globalization.CultureInfo.InvariantCulture) } });
        }

        public void Purchase(string item, string currency, int cost, int quantity)
        {
            Queue("purchase", item, new Dictionary<string, string>
            {
                { "currency", currency },
                { "cost", cost.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "quantity", quantity.ToString(System.Globalization.CultureInfo.InvariantCulture) }
            });
        }

        public void IapGooglePlay(string productId, double productPrice, string currency, string purchaseData, string dataSignature)
        {
            Queue("iap", productId, new Dictionary<string, string>
            {
                { "cost", productPrice.ToString(System.Globalization.CultureInfo.InvariantCulture) },
                { "local_currency", currency },
                { "app_store", "google" }
            });
        }

        /// <summary>The Swrve servers are not reachable: the events stay queued.</summary>
        public void SendQueuedEvents()
        {
        }

        /// <summary>The queue is kept in memory only.</summary>
        public void FlushToDisk(bool saveEventsBeforeExit)
        {
        }

        private void Queue(string type, string name, Dictionary<string, string> payload)
        {
            _queued.Add(new SwrveQueuedEvent(type, name, payload == null ? new Dictionary<string, string>() : new Dictionary<string, string>(payload)));
        }
    }

    /// <summary>Stand-in only: one event as recorded by the SDK.</summary>
    public class SwrveQueuedEvent
    {
        public SwrveQueuedEvent(string type, string name, Dictionary<string, string> payload)
        {
            Type = type;
            Name = name;
            Payload = payload;
        }

        public string Type { get; private set; }

        public string Name { get; private set; }

        public Dictionary<string, string> Payload { get; private set; }
    }
}
