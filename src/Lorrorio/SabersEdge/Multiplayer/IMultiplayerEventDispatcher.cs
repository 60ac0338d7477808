/*
 * Multiplayer dispatcher exposing six read-only events: popup open, leaderboard received, join,
 * active event change, registered events refresh and matches received.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface IMultiplayerEventDispatcher
    {
        OpenMultiplayerEventPopup OnOpenMultiplayerEventPopup { get; }
        LeaderboardReceivedEvent OnLeaderboardReceived { get; }
        JoinMultiplayerEventEvent OnJoinMultiplayerEvent { get; }

        ActiveMultiplayerEventChanged OnActiveEventChanged { get; }
        RegisteredMultiplayerEventsReceived OnRegisteredEventsRefreshed { get; }
        MultiplayerMatchesReceived OnMatchesReceived { get; }
    }
}
