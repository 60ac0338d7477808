namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Outcome passed to event service callbacks; on Failure the data passed along is null.
    /// </summary>
    public enum EventServiceResult
    {
        Success,
        Failure
    }
}
