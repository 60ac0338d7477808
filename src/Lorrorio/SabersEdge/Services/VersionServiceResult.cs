namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a version check; MandatoryUpdate means this build must be updated before play.
    /// </summary>
    public enum VersionServiceResult
    {
        Error,
        UpToDate,
        MandatoryUpdate
    }
}
