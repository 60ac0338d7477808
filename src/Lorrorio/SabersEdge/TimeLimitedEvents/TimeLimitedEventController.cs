/*
 * Keeps the set of time-limited events in step with the server and with the player's purchases.
 * After a successful fetch, OnEventsReceived streams the server's single- and multiplayer events
 * plus a locally built Facebook event through HandleExpiredEvents, which drops expired events and
 * bought one-time IAP promotions; HandleActiveEvents stores the rest, notifies the dispatcher and
 * rebuilds the player's tracked IDs. The first update starts a coroutine task that rechecks
 * tracked events every five seconds and expires them the same way, and OnDestroy stops it. The
 * dispatcher is reached through the explicit interface property and must be assigned before events
 * arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    public class TimeLimitedEventController : MonoBehaviour, ITimeLimitedEventController
    {
        /// <summary>
        /// Seconds between passes of the expiration coroutine.
        /// </summary>
        private const float _expirationCheckDelayInSeconds = 5.0f;

        private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
        private IEventService _eventService;
        /// <summary>
        /// Created on the first successful event update and reused afterwards.
        /// </summary>
        private Task _eventExpirationTask;

        ITimeLimitedEventDispatcher ITimeLimitedEventController.TimeLimitedEventDispatcher
        {
            get { return _timeLimitedEventDispatcher; }
            set { _timeLimitedEventDispatcher = value; }
        }

        IEventService ITimeLimitedEventController.EventService
        {
            get { return _eventService; }
            set { _eventService = value; }
        }

        void OnDestroy()
        {
            if (_eventExpirationTask != null)
            {
                _eventExpirationTask.Stop();
                _eventExpirationTask = null;
            }
        }

        public void OnEventsReceived(EventServiceResult result, Data.Events eventGroups)
        {
            if (result == EventServiceResult.Success)
            {
                // Both helpers are lazy iterators, so expiry handling runs again on each
                // enumeration of activeEvents, including the foreach in HandleActiveEvents and any
                // enumeration by UpdateEvents or the dispatcher.
                var activeEvents = HandleExpiredEvents(ExtractEventDefinitions(eventGroups));
                HandleActiveEvents(activeEvents);
            }
        }

        IEnumerable<EventInfo> ExtractEventDefinitions(Data.Events eventGroups)
        {
            if (eventGroups != null)
            {
                foreach (var evt in eventGroups.SingleplayerEventList)
                {
                    // Bought one-time promotions are skipped here for single-player events only;
                    // multiplayer events reach the expiry check unfiltered.
                    if (this.IsPurchasedUniquePromotion(evt))
                    {
                        continue;
                    }

                    yield return evt;
                }

                foreach (var evt in eventGroups.MultiplayerEventList)
                {
                    yield return evt;
                }
            }

            // Added on every platform other than Facebook, even when eventGroups is null; its
            // Event comes from the configured Facebook event ID.
            if (DataManager.Instance.CurrentPlatform != Platform.Facebook)
            {
                yield return new SingleplayerEvent
                {
                    EventId = "Facebook",
                    Event = ComponentManager.Instance.GetComponent<Lorrorio.SabersEdge.Data.Event>(DataManager.Instance.GameConfiguration.FacebookEventId)
                };
            }
        }

        void HandleActiveEvents(IEnumerable<EventInfo> activeEvents)
        {
            DataManager.Instance.EventDatabase.UpdateEvents(activeEvents);
            _timeLimitedEventDispatcher.OnEventsReceived.Invoke(activeEvents);
            // Both tracked collections are cleared and refilled so they match the latest active
            // set; events without an Event are left out.
            DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.Clear();
            DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIds.Clear();
            foreach (var activeEvent in activeEvents)
            {
                if (activeEvent.Event == null)
                {
                    continue;
                }

                DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.Add(activeEvent.EventId);
                if (activeEvent.Event.AnnouncementType == AnnouncementType.SideQuest || activeEvent.Event.AnnouncementType == AnnouncementType.DailyType)
                {
                    // Side-quest and daily events map their event ID to the Event's ValueId.
                    DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIds.Add(activeEvent.EventId, activeEvent.Event.ValueId);
                }
            }

            // Creates the task only once, however many times events arrive.
            _eventExpirationTask = _eventExpirationTask ?? new Task(CheckForEventExpiration());
        }

        IEnumerator CheckForEventExpiration()
        {
            while (true)
            {
                yield return new WaitForSeconds(_expirationCheckDelayInSeconds);
                // Both collections are copied with ToList so HandleEventExpired can remove entries
                // from the database and tracked IDs during the loop.
                var eventInfos = DataManager.Instance.EventDatabase.Events.ToList();
                var trackedEventIds = DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.ToList();
                foreach (var trackedEventId in trackedEventIds)
                {
                    var eventInfo = eventInfos.FirstOrDefault(e => e.EventId == trackedEventId);
                    if (eventInfo == null)
                    {
                        continue;
                    }

                    if (eventInfo.HasExpired || this.IsPurchasedUniquePromotion(eventInfo))
                    {
                        this.HandleEventExpired(eventInfo.EventId);
                    }
                }
            }
        }

        IEnumerable<EventInfo> HandleExpiredEvents(IEnumerable<EventInfo> eventDefinitions)
        {
            foreach (var eventDefinition in eventDefinitions)
            {
                if (eventDefinition.HasExpired || this.IsPurchasedUniquePromotion(eventDefinition))
                {
                    HandleEventExpired(eventDefinition.EventId);
                    continue;
                }

                yield return eventDefinition;
            }
        }

        /// <summary>
        /// Always removes the event from the database, but notifies the dispatcher and drops the
        /// tracked ID only when the player was tracking it, so an untracked event is removed
        /// silently.
        /// </summary>
        void HandleEventExpired(string eventId)
        {
            if (string.IsNullOrEmpty(eventId))
            {
                return;
            }

            DataManager.Instance.EventDatabase.RemoveEvent(eventId);
            if (DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.Contains(eventId))
            {
                _timeLimitedEventDispatcher.OnEventExpired.Invoke(eventId);
                DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.Remove(eventId);
            }
        }

        /// <summary>
        /// True only for an IAP promotion whose ValueId names an IAP item that can be bought once
        /// and that the player has already bought; a null definition or Event gives false.
        /// </summary>
        private bool IsPurchasedUniquePromotion(EventInfo eventDefinition)
        {
            if (eventDefinition == null || eventDefinition.Event == null)
            {
                return false;
            }

            if (eventDefinition.Event.AnnouncementType == AnnouncementType.IAPPromotion && !string.IsNullOrEmpty(eventDefinition.Event.ValueId))
            {
                var iapStaticId = eventDefinition.Event.ValueId;
                var iapItem = ServiceLocator.Get<IDataService>().IAPItems.FirstOrDefault(i => i.Id == iapStaticId);
                if (iapItem != null && iapItem.CanOnlyBePurchasedOnce && DataManager.Instance.CurrentPlayer.Tracking.IapPurchasedAtLeastOnce.Contains(iapStaticId))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
