/*
 * Checks the multiplayer flow: the event leaderboard, a new score, and an opponent's registered
 * crew placed on the world map as a fight. `Open` creates a multiplayer context and returns its
 * dispatcher. Each test raises `OnActiveEventChanged` on it and waits for the leaderboard, matches
 * or world entities that follow. Server data is placed in `run.Server.State` before the event is
 * raised.
 */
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
        // A second event's board is present so the test can show that only "mp_arena" is fetched.
        run.Server.State.Leaderboards["mp_other"] = new Leaderboard { Top10PlayerRanking = new List<PlayerRanking> { Rank(1, "Zed") } };
        var dispatcher = Open();
        Leaderboard shown = null;
        dispatcher.OnLeaderboardReceived.AddListener(l => shown = l);

        dispatcher.OnActiveEventChanged.Invoke(new MultiplayerEvent { EventDefinitionId = "mp_arena" });

        Assert.True(EngineLoop.RunUntil(() => shown != null, 600));
        // The three top entries are followed by the three around the player, and the server ranks
        // 41 to 43 arrive renumbered as 4 to 6.
        Assert.Equal(new[] { "Ana", "Bo", "Cy", "Dee", "Me", "Ed" }, shown.Top10PlayerRanking.Select(r => r.PlayerName));
        Assert.Equal(new[] { 4, 5, 6 }, shown.SelfPlayerRanking.Select(r => r.Rank));
        // The player's own entry is found by the authenticated user id, not by the name.
        Assert.Equal("Me", shown.SelfPlayerRanking.Single(r => r.Id == me).PlayerName);
    }

    [Fact]
    public void AnEventWithoutALeaderboardRaisesNoneAndANewTopScoreMovesThePlayerToRankOne()
    {
        using var run = new GameRun();
        run.StartInWorld();
        string me = ServiceLocator.Get<IAuthenticationService>().UserID;
        var mine = Rank(42, "Me", me);
        run.Server.State.Leaderboards["mp_arena"] = new Leaderboard
        {
            Top10PlayerRanking = new List<PlayerRanking> { Rank(1, "Ana") },
            SelfPlayerRanking = new List<PlayerRanking> { mine }
        };
        var dispatcher = Open();
        bool raised = false, matched = false;
        dispatcher.OnLeaderboardReceived.AddListener(l => raised = true);
        dispatcher.OnMatchesReceived.AddListener(m => matched = true);

        dispatcher.OnActiveEventChanged.Invoke(new MultiplayerEvent { EventDefinitionId = "mp_unknown" });
        // For an event with no board, matches still arrive. After a further 30 loop runs, no
        // leaderboard event has been raised.
        Assert.True(EngineLoop.RunUntil(() => matched, 600));
        EngineLoop.Run(30);
        Assert.False(raised);

        MultiplayerServiceResult? result = null;
        ServiceLocator.Get<IMultiplayerService>().SetNewScore(me, "mp_arena", 1234, r => result = r);
        Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
        Assert.Equal(MultiplayerServiceResult.Success, result);
        Leaderboard board = null;
        ServiceLocator.Get<IMultiplayerService>().GetEventLeaderboard(me, "mp_arena", (r, l) => board = l);
        Assert.True(EngineLoop.RunUntil(() => board != null, 600));
        // A score of 1234 beats Ana's 999, so the player moves to rank 1 and Ana moves down to
        // rank 2.
        Assert.Equal(new[] { (1, "Me", 1234), (2, "Ana", 999) }, board.Top10PlayerRanking.Select(r => (r.Rank, r.PlayerName, r.VictoryPoints)));
        Assert.Equal(1, board.SelfPlayerRanking.Single().Rank);
    }

    [Fact]
    public void AnOpponentsRegisteredCrewStandsOnAnArenaAsAMultiplayerEncounterThatCanBeFought()
    {
        using var run = new GameRun();
        var player = run.StartInWorld();
        run.Server.State.RegisteredMatches["mp_arena"] = new List<Match>
        {
            new Match { PlayerId = "rival", PlayerName = "Rival", ReputationLevel = 7, Characters = new List<CharacterItem>
            {
                new CharacterItem { StaticId = "char_brute", Level = 3, CrewState = CharacterCrewState.InCrew },
                new CharacterItem { StaticId = "char_gunner", Level = 2, CrewState = CharacterCrewState.Locked }
            } }
        };
        var world = new GameObject("World").AddComponent<WorldDataComponent>();
        var dispatcher = Open();

        dispatcher.OnActiveEventChanged.Invoke(new MultiplayerEvent { EventDefinitionId = "mp_arena" });

        // The world data component must exist before the event is raised, so the opponent's entity
        // can be added to it.
        Assert.True(EngineLoop.RunUntil(() => world.Entities.Any(), 600));
        var entity = Assert.Single(world.Entities);
        Assert.Equal(QuestType.Multiplayer, entity.QuestNavigationInfo.Data.QuestType);
        Assert.Contains("_pvp_", entity.QuestNavigationInfo.Location.Name);
        var encounter = entity.QuestNavigationInfo.Quests.Single().Encounters.Single();
        // The encounter takes its name, level rating and id from the match's player name,
        // reputation level and player id.
        Assert.Equal(("Rival", 7, "rival"), (encounter.Name, encounter.LevelRating, encounter.Id));
        var enemy = Assert.Single(encounter.Enemies);
        Assert.Equal(("char_brute", 3), (enemy.Character.Id, enemy.Character.Level));
        Assert.Equal("ai_hard", Assert.Single(encounter.EnemyDifficulties).Id);

        EncounterServiceResult? started = null;
        ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, player.Crew.ActiveCharacters, r => started = r);
        Assert.True(EngineLoop.RunUntil(() => started.HasValue, 600));
        Assert.Equal(EncounterServiceResult.Success, started);
        // Starting the encounter records the rival's player id as the server's current encounter.
        Assert.Equal("rival", run.Server.State.CurrentEncounterId);
    }
}
