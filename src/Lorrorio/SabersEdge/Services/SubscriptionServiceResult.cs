namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a subscription tick.
    /// </summary>
    public enum SubscriptionServiceResult
    {
        Error,
        Success
    }
}
