namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// Popup presenting a multiplayer event.
    /// </summary>
    public interface IMultiplayerEventPopupView
    {
    }
}
