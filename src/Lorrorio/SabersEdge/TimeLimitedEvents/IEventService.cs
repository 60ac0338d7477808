using System;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// The running time-limited events, from the backend; results arrive through the callbacks.
    /// </summary>
    public interface IEventService
    {
        void GetEvents(Action<EventServiceResult, Data.Events> onComplete);
        void GetEventById(string eventDefinitionId, Action<EventServiceResult, Data.Event> onComplete);
    }
}
