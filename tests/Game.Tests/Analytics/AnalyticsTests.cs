/*
 * Signs in as a guest through GameRun and checks the events queued on the Swrve SDK: the user id,
 * the opening session event, the login type, the country event, and the balance update after a
 * claimed reward. Each test counts the events already queued first, so it inspects only the events
 * its own actions added.
 */
namespace Game.Tests.Analytics
{
    using System.Linq;
    using Lorrorio.SabersEdge.Services;
    using Lorrorio.Unity.Debugger.CLI;
    using Xunit;

    public class AnalyticsTests
    {
        [Fact]
        public void GuestLoginEventsReachSwrveForTheSignedInUser()
        {
            using (var run = new GameRun())
            {
                var sdk = SwrveComponent.Instance.SDK;
                int before = sdk.QueuedEvents.Count;

                run.StartAsGuest();

                // Events that were already queued before the sign-in are skipped, so events[0] is
                // the first one this sign-in produced.
                var events = sdk.QueuedEvents.Skip(before).ToList();
                Assert.Equal(ServiceLocator.Get<IAuthenticationService>().UserID, sdk.UserId);
                Assert.Equal("session_start", events[0].Type);
                Assert.Contains(events, e => e.Type == "user" && e.Payload["LoginType"] == "Guest");
                var country = Assert.Single(events, e => e.Name == "Session.Country");
                // The country event has to carry exactly one payload key, Country, and nothing
                // else.
                Assert.Equal(new[] { "Country" }, country.Payload.Keys);
            }
        }

        [Fact]
        public void EarnedCurrencyReportsTheBalancesAfterIt()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                Lorrorio.SabersEdge.DebugCommands.DebugCommands.RegisterBaseCommands();
                var sdk = SwrveComponent.Instance.SDK;
                int gained = player.Tracking.TotalSoftCurrencyGained;

                // The server's profile brings the claimed reward's 150 doubloons and a stone.
                bool claimed = false;
                ServiceLocator.Get<IGameLogicService>().ClaimReward("reward_encounter_2", (result, reward) => claimed = true);
                Assert.True(UnityEngine.EngineLoop.RunUntil(() => claimed, 600));
                // The count is taken only after the claim's callback has run, so any events the
                // claim produced are already included.
                int count = sdk.QueuedEvents.Count;
                CLI.Execute("currency add doubloons 0");

                // Adding zero doubloons through the debug command must queue no event, so the last
                // queued event is still the claim's balance update.
                Assert.Equal(count, sdk.QueuedEvents.Count);
                var update = sdk.QueuedEvents.Last();
                Assert.Equal("user", update.Type);
                Assert.Equal(player.Inventory.Currency.Doubloons.ToString(), update.Payload["Monetization.DoubloonsBalance"]);
                Assert.Equal(player.Inventory.Currency.Stones.ToString(), update.Payload["Monetization.StonesBalance"]);
                // The tracked soft-currency total rises by exactly the reward's doubloons.
                Assert.Equal(gained + 150, player.Tracking.TotalSoftCurrencyGained);
            }
        }
    }
}
