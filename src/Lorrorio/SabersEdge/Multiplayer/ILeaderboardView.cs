/*
 * Leaderboard view with settable multiplayer event and tab selection dispatchers.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface ILeaderboardView
    {
        IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
        IMultiplayerTabSelectionDispatcher TabSelectionDispatcher { get; set; }
    }
}
