using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Services;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social;

public class MultiplayerTests
{
    private static PlayerRanking Rank(int rank, string name, string id = null) =>
        new PlayerRanking { Id = id ?? name, PlayerName = name, Rank = rank, VictoryPoints = 1000 - rank };

    /// <summary>The scene's multiplayer context; its controller's dispatcher.</summary>
    private static IMultiplayerEventDispatcher Open() =>
        new GameObject("Multiplayer").AddComponent<MultiplayerContext>().MultiplayerEventController.MultiplayerEventDispatcher;

    [Fact]
    public void TheActiveEventsLeaderboardComesInRankOrderWithThePlayersOwnEntry()
    {
        using var run = new GameRun();
        run.StartInWorld();
        string me = ServiceLocator.Get<IAuthenticationService>().UserID;
        run.Server.State.Leaderboards["mp_arena"] = new Leaderboard
        {
            Top10PlayerRanking = new List<PlayerRanking> { Rank(1, "Ana"), Rank(2, "Bo"), Rank(3, "Cy") },
            SelfPlayerRanking = new List<PlayerRanking> { Rank(41, "Dee"), Rank(42, "Me", me), Rank(43, "Ed") }
        };
        run.Server.State.Leaderboards["mp_other"] = new Leaderboard { Top10PlayerRanking = new List<PlayerRanking> { Rank(1, "Zed") } };
        var dispatcher = Open();
        Leaderboard shown = null;
        dispatcher.OnLeaderboardReceived.AddListener(l => shown = l);

        dispatcher.OnActiveEventChanged.Invoke(new MultiplayerEvent { EventDefinitionId = "mp_arena" });

        Assert.True(EngineLoop.RunUntil(() => shown != null, 600));
        Assert.Equal(new[] { "Ana", "Bo", "Cy" }, shown.Top10PlayerRanking.Select(r => r.PlayerName));
        Assert.Equal(new[] { 41, 42, 43 }, shown.SelfPlayerRanking.Select(r => r.Rank));
        Assert.Equal("Me", shown.SelfPlayerRanking.Single(r => r.Id == me).PlayerName);
    }

    [Fact]
    public void AnEventWithoutALeaderboardRaisesNoneAndANewScoreLandsOnThePlayersEntry()
    {
        using var run = new GameRun();
        run.StartInWorld();
        string me = ServiceLocator.Get<IAuthenticationService>().UserID;
        var mine = Rank(42, "Me", me);
        run.Server.State.Leaderboards["mp_arena"] = new Leaderboard { SelfPlayerRanking = new List<PlayerRanking> { mine } };
        var dispatcher = Open();
        bool raised = false, matched = false;
        dispatcher.OnLeaderboardReceived.AddListener(l => raised = true);
        dispatcher.OnMatchesReceived.AddListener(m => matched = true);

        dispatcher.OnActiveEventChanged.Invoke(new MultiplayerEvent { EventDefinitionId = "mp_unknown" });
        Assert.True(EngineLoop.RunUntil(() => matched, 600));
        EngineLoop.Run(30);
        Assert.False(raised);

        MultiplayerServiceResult? result = null;
        ServiceLocator.Get<IMultiplayerService>().SetNewScore(me, "mp_arena", 1234, r => result = r);
        Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
        Assert.Equal(MultiplayerServiceResult.Success, result);
        Assert.Equal(1234, mine.VictoryPoints);
    }
}
