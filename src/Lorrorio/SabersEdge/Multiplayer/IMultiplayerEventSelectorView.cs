namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// List the player picks a multiplayer event from.
    /// </summary>
    public interface IMultiplayerEventSelectorView
    {
    }
}
