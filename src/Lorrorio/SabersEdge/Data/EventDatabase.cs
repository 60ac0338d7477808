/*
 * Keeps the current list of event entries, which UpdateEvents replaces wholesale, and answers
 * queries over the entries whose Event is set.
 */
using System.Collections.Generic;
using Lorrorio.Localization;
using System;
using Lorrorio.SabersEdge.Data;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class EventDatabase
    {
        private List<EventInfo> _events;

        public EventDatabase()
        {
            _events = new List<EventInfo>();
        }
            
        public IEnumerable<EventInfo> Events
        {
            get
            {
                // Entries with a null Event are hidden from Events and from the queries built on
                // it. The filter runs again on each enumeration, so it reflects later list
                // changes.
                return _events.Where(e => e.Event != null);
            }
        }

        public IEnumerable<Character> CharacterPromotions
        {
            get
            {
                foreach(EventInfo eventDesc in Events)
                {
                    if (eventDesc.Event.AnnouncementType == AnnouncementType.Character)
                    {
                        // Yields null for a promoted character id that the character database does
                        // not know.
                        yield return DataManager.Instance.CharacterDatabase.GetCharacterById(eventDesc.Event.ValueId);
                    }
                }
            }
        }

        public void UpdateEvents(IEnumerable<EventInfo> events)
        {
            // A null argument keeps the current list rather than clearing it.
            if (events != null)
            {
                _events = events.ToList();
            }
        }
        
        public void ClearEvents()
        {
            _events.Clear();
        }

        public void RemoveEvent(string eventId)
        {
            if (string.IsNullOrEmpty(eventId))
            {
                return;
            }

            // Removes every entry with this id, not just the first.
            _events.RemoveAll(e => e.EventId == eventId);
        }

        public DateTime? GetEndDateForEvent(string valueId)
        {
            // Matches on the event's ValueId, not on EventId; the first match wins, and no match
            // returns null.
            EventInfo eventInfo = Events.FirstOrDefault(e => e.Event.ValueId == valueId);
            
            if (eventInfo != null)
            {
                return eventInfo.EventEndDate;
            }

            return null;
        }
    }
}
