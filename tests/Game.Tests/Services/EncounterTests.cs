/*
 * Runs encounters through the encounter service against the test server and checks what changes in
 * the server's wallet and characters. `StartWithCrew` sets three starting characters before the
 * guest start. `Start` and `End` call the service and wait for its callback. Each test pairs a
 * `Start` with the `End` that follows it, and compares the server wallet with the player's
 * inventory after each call.
 */
namespace Game.Tests.Services
{
    using System.Linq;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    public class EncounterTests
    {
        private static Player StartWithCrew(GameRun run)
        {
            // The starting ids must be added before `StartAsGuest`, because the guest's crew is
            // created from these settings.
            run.Server.Settings.StartingCharacterIds.AddRange(new[] { "char_captain", "char_gunner", "char_brute" });
            return run.StartAsGuest();
        }

        private static EncounterServiceResult Start(Player player)
        {
            // Always starts "encounter_main_1". The service result is returned, but it is not
            // asserted here, so the refused case can be checked too.
            var encounter = ServiceLocator.Get<IDataService>().Encounters.First(e => e.Id == "encounter_main_1");
            EncounterServiceResult? result = null;
            ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, player.Crew.ActiveCharacters, r => result = r);
            Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
            return result.Value;
        }

        private static EncounterEndResult End(Currency bonus, int rating)
        {
            EncounterServiceResult? result = null;
            EncounterEndResult end = null;
            // `End` itself fails the test unless the service reports `Success`; it returns the end
            // result for the caller to inspect.
            ServiceLocator.Get<IEncounterService>().EndEncounter(bonus, rating, (r, e) => { result = r; end = e; });
            Assert.True(EngineLoop.RunUntil(() => result.HasValue, 600));
            Assert.Equal(EncounterServiceResult.Success, result);
            return end;
        }

        [Fact]
        public void StartSpendsTheEncounterEnergyAndRefusesWhenTooLittleIsLeft()
        {
            using (var run = new GameRun())
            {
                var player = StartWithCrew(run);
                var wallet = run.Server.State.Wallet;
                int energy = wallet.Energy;

                Assert.Equal(EncounterServiceResult.Success, Start(player));
                // A start costs 5 energy on the server, and the client's energy must match.
                Assert.Equal(energy - 5, wallet.Energy);
                Assert.Equal(wallet.Energy, player.Inventory.Currency.Energy);

                // The server state's `SyncRoot` lock is held while writing the wallet. With 4
                // energy, one short of the cost of 5, the start is refused and nothing is
                // deducted.
                lock (run.Server.State.SyncRoot) { wallet.Energy = 4; }
                Assert.Equal(EncounterServiceResult.NotEnoughEnergy, Start(player));
                Assert.Equal(4, wallet.Energy);
            }
        }

        [Fact]
        public void VictoryCreditsTheEncounterRewardAndBonusAndDefeatCreditsNothing()
        {
            using (var run = new GameRun())
            {
                var player = StartWithCrew(run);
                var wallet = run.Server.State.Wallet;
                int doubloons = wallet.Doubloons;

                Start(player);
                // A win with a 7-doubloon bonus and rating 3 credits the encounter's 100 plus the
                // 7, so doubloons rise by 107. The XP total is 60, and every server character
                // shows 80 of 100 XP left.
                var won = End(new Currency(7, 0), 3);
                Assert.Equal(100, won.RewardItem.Reward.Currency.Doubloons);
                Assert.Equal(3 * 20, won.TotalXpEarned);
                Assert.Equal(doubloons + 107, wallet.Doubloons);
                Assert.Equal(wallet.Doubloons, player.Inventory.Currency.Doubloons);
                Assert.All(run.Server.State.Characters, c => Assert.Equal(100 - 20, c.XpForNextLevel));

                Start(player);
                // A loss (rating 0) with the same bonus earns no XP, and doubloons stay at the
                // earlier +107.
                var lost = End(new Currency(7, 0), 0);
                Assert.Equal(0, lost.TotalXpEarned);
                Assert.Equal(doubloons + 107, wallet.Doubloons);
                Assert.Equal(wallet.Doubloons, player.Inventory.Currency.Doubloons);
            }
        }
    }
}
