/*
 * Multiplayer event controller holding a settable dispatcher and a settable IMultiplayerService.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface IMultiplayerEventController
    {
        IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
        IMultiplayerService MultiplayerService { get; set; }
    }
}
