namespace Lorrorio.SabersEdge.Social
{
    /// <summary>
    /// Outcome passed to friend service callbacks; on Failure the friend list is null.
    /// </summary>
    public enum FriendServiceResult
    {
        Success,
        Failure
    }
}
