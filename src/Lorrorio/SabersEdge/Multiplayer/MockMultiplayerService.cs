/*
 * Implements IMultiplayerService with fixed local data and no requests. Where a method calls back,
 * it does so synchronously inside the call and always with Success. Leaderboards come from two
 * runs of MockLeaderboard, one for the self list and one for the top list, with every entry
 * registered with ComponentManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Http;
using Thrift.Transport;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public class MockMultiplayerService : IMultiplayerService
    {
        void IMultiplayerService.GetMatches (string userId, string multiplayerEventId, Action<MultiplayerServiceResult, IEnumerable<Match>> onComplete)
        {
            onComplete(MultiplayerServiceResult.Success, GetMatches());
        }

        void IMultiplayerService.GetRegisteredEvents(string userId, Action<MultiplayerServiceResult, IEnumerable<Event>> onComplete)
        {

        }

        void IMultiplayerService.RegisterMultiplayerEvent(string multiplayerEventId, Match match, Action<MultiplayerServiceResult> onComplete)
        {
            onComplete(MultiplayerServiceResult.Success);
        }

        void IMultiplayerService.RemoveMultiplayerEvent (string userId, string eventDefinitionId, Action<MultiplayerServiceResult> onComplete)
        {

        }

        void IMultiplayerService.GetEventLeaderboard(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, Leaderboard> onComplete)
        {
            // Both lists are materialized with ToList, so the ranking objects are created and
            // registered here rather than later, when a view enumerates them.
            onComplete(MultiplayerServiceResult.Success, new Leaderboard { SelfPlayerRanking = this.MockLeaderboard(true).ToList(), Top10PlayerRanking = this.MockLeaderboard(false).ToList() });
        }

        void IMultiplayerService.SetNewScore(string userId, string multiplayerEventId, int victoryPoints, Action<MultiplayerServiceResult> onComplete)
        {
            onComplete(MultiplayerServiceResult.Success);
        }

        /// <summary>
        /// Iterator method: nothing in its body, including the IDataService lookup, runs until the
        /// caller enumerates the result, and each enumeration yields five identical matches.
        /// </summary>
        private IEnumerable<Match> GetMatches()
        {
            var enemies = new List<Enemy>();
            var count = 0;
            foreach (var enemy in ServiceLocator.Get<IDataService>().Enemies)
            {
                enemies.Add(enemy);
                if (++count >= 4)
                {
                    break;
                }
            }
            for (int i = 0; i < 5; i++)
            {
                yield return new Match() { PlayerName = "John Doe", PlayerId = "12345", ReputationLevel = 10 };
            }
        }

        /// <summary>
        /// Yields nine rankings for i from 1 to 9. With self false, i = 1 gives rank 1 and (10 − 1)
        /// × 1000 = 9000 points; with self true, rank is 100 + i and the multiplier is 100, so i =
        /// 5 gives "You" at rank 105 with 500 points.
        /// </summary>
        private IEnumerable<PlayerRanking> MockLeaderboard(bool self)
        {
            for (int i = 1; i < 10; i++)
            {
                yield return SingletonBehaviour<ComponentManager>.Instance.RegisterComponent(new PlayerRanking
                {
                    PlayerName = (self && i == 5) ? "You" : "John Doe",
                    Rank = self ? 100 + i : i,
                    VictoryPoints = (10 - i) * (self ? 100 : 1000)
                });
            }
        }
    }
}
