namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Outcome passed to a service callback.
    /// </summary>
    public enum ServiceResult
    {
        Success,
        Failure
    }
}
