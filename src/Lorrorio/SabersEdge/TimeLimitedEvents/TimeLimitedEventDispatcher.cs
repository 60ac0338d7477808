namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Each event is created once, so every component handed this dispatcher hears the same events.
    /// </summary>
    public class TimeLimitedEventDispatcher : ITimeLimitedEventDispatcher
    {
        private EventsReceivedEvent _onEventsReceived = new EventsReceivedEvent();
        private EventExpiredEvent _onEventExpired = new EventExpiredEvent();

        EventsReceivedEvent ITimeLimitedEventDispatcher.OnEventsReceived
        {
            get { return _onEventsReceived; }
        }

        EventExpiredEvent ITimeLimitedEventDispatcher.OnEventExpired
        {
            get { return _onEventExpired; }
        }
    }
}
