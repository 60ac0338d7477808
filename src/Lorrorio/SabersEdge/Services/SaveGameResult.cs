namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of a save.
    /// </summary>
    public enum SaveGameResult
    {
        Failure,
        Success
    }
}
