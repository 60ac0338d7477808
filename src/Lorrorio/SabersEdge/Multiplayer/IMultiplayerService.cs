/*
 * Callback-based multiplayer service: each method returns void and reports a
 * MultiplayerServiceResult to onComplete. Matches, registered events or a leaderboard are passed
 * alongside the result when fetched. Five of the six calls take a userId; RegisterMultiplayerEvent
 * takes a Match instead, and SetNewScore adds victoryPoints.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface IMultiplayerService
    {
        void GetMatches(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, IEnumerable<Match>> onComplete);
        void GetRegisteredEvents(string userId, Action<MultiplayerServiceResult, IEnumerable<Data.Event>> onComplete);
        void RegisterMultiplayerEvent(string multiplayerEventId, Match match, Action<MultiplayerServiceResult> onComplete);
        void RemoveMultiplayerEvent(string userId, string multiplayerEventId, Action<MultiplayerServiceResult> onComplete);
        void GetEventLeaderboard(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, Leaderboard> onComplete);
        void SetNewScore(string userId, string multiplayerEventId, int victoryPoints, Action<MultiplayerServiceResult> onComplete);
    }
}
