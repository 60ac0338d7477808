namespace Lorrorio.SabersEdge.Social
{
    /// <summary>
    /// Where the player was offered the Facebook login, as tracked with the tap.
    /// </summary>
    public enum FacebookLocation
    {
        Banner,
        Settings
    }
}
