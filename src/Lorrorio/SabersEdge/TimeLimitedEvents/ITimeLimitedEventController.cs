namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Controller of the time-limited events; its dispatcher and service are set from outside
    /// before use.
    /// </summary>
    public interface ITimeLimitedEventController
    {
        ITimeLimitedEventDispatcher TimeLimitedEventDispatcher { get; set; }
        IEventService EventService { get; set; }
    }
}
