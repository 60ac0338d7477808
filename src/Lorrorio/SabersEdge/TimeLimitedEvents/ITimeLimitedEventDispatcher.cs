namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Announces the events still running after each fetch, and each tracked event that ends.
    /// </summary>
    public interface ITimeLimitedEventDispatcher
    {
        EventsReceivedEvent OnEventsReceived { get; }
        EventExpiredEvent OnEventExpired { get; }
    }
}
