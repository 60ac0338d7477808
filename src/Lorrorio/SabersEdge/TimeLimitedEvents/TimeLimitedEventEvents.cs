using System.Collections.Generic;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Carries the events still running after a fetch.
    /// </summary>
    public class EventsReceivedEvent : UnityEvent<IEnumerable<EventInfo>>
    {
    }

    /// <summary>
    /// Carries the id of the event that ended.
    /// </summary>
    public class EventExpiredEvent : UnityEvent<string>
    {
    }
}
