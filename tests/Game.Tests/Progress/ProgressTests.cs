/*
 * Drives the game through a `GameRun` to check progress features end to end: server events in the
 * event database, daily bounty claims, an achievement reached by focus actions, and the inbox
 * badge. Each test first reaches the world map with `InWorld` and only then builds the scene
 * objects it needs, because reaching the world replaces objects made earlier. Boot steps are
 * advanced by hand with `RunStep`, and asynchronous results are awaited with
 * `EngineLoop.RunUntil`. Private fields of views are set by reflection to wire them as the scene
 * would.
 */
namespace Game.Tests.Progress
{
    using System;
    using System.Linq;
    using System.Reflection;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.GameServer;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.SabersEdge.MessageBox;
    using Lorrorio.SabersEdge.Notifier;
    using Lorrorio.SabersEdge.TimeLimitedEvents;
    using UnityEngine;
    using Xunit;

    public class ProgressTests
    {
        [Fact]
        public void ServerEventsLandInTheEventDatabaseAndExpiredOnesAreNotShown()
        {
            using (var run = new GameRun())
            {
                InWorld(run);
                // `now` is the game's server time when the test starts; every event end below is
                // placed relative to it.
                DateTime now = TimeTracker.Instance.ServerTime;
                // The server's clock lags, so it still sends an event that has ended for the game.
                run.Server.Clock.Source = () => now.AddHours(-2);
                // Of the three ends, only "over" (now minus one hour) is already past for the
                // game. "sale" (plus one hour) and "flash" (plus 30 minutes) are still running, so
                // the boot step should keep those two and drop "over".
                run.Server.State.Events.SingleplayerEventList = new[] { ("sale", now.AddHours(1)), ("over", now.AddHours(-1)), ("flash", now.AddMinutes(30)) }
                    .Select(e => new SingleplayerEvent { EventId = e.Item1, EventDefinitionId = "event_doubloons", EndDate = ServerClock.ToMilliseconds(e.Item2) }).ToList();
                // The controller and context are added after `InWorld` because the world map scene
                // replaces objects made before it.
                var scene = new GameObject("TimeLimitedEvents");
                scene.AddComponent<TimeLimitedEventController>();
                scene.AddComponent<TimeLimitedEventContext>();

                RunStep(new RetreiveEventsBootStep());

                // The database holds a "Facebook" entry that the server list did not send, so it
                // is expected last after the two server events that survive.
                var shown = DataManager.Instance.EventDatabase.Events.Select(e => e.EventId).ToList();
                Assert.Equal(new[] { "sale", "flash", "Facebook" }, shown);
                Assert.Contains("sale", DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds);

                // The game's clock passes flash's end during play: within the expiration loop's pass it drops out.
                TimeTracker.Instance.UpdateServerTime(ServerClock.ToIso(now.AddMinutes(31)));
                EngineLoop.Run(300);
                Assert.Equal(new[] { "sale", "Facebook" }, DataManager.Instance.EventDatabase.Events.Select(e => e.EventId));
                Assert.DoesNotContain("flash", DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds);
            }
        }

        /// <summary>
        /// Checks three things: progress stops at the bounty's target, the claim pays 100
        /// doubloons, and a second claim sends no reward request.
        /// </summary>
        [Fact]
        public void MetDailyBountyIsClaimedOnceAndPaysItsReward()
        {
            using (var run = new GameRun())
            {
                var player = InWorld(run);
                // Rank is set before the view opens, so the manager offers exactly one bounty
                // (`Single` would throw otherwise).
                player.Progression.Rank = 2; // daily bounties open at rank 2
                var view = MakeBountiesView(out Transform grid);
                view.Open();
                var bounty = DailyBountiesManager.Instance.CurrentDailyBounties.Single();

                // The fight's end sends QuestWonEvent; the bounty counts two wins and no more.
                for (int i = 0; i < 3; i++) Messenger.Default.Send(new QuestWonEvent(QuestType.Main));
                EngineLoop.Step();
                Assert.Equal(2, bounty.Progress);
                var claim = grid.GetChild(0).Find("ClaimButton");
                Assert.True(claim.gameObject.activeSelf);

                // The balance is read just before the click, so the +100 check measures only this
                // claim.
                int doubloons = player.Inventory.Currency.Doubloons;
                EventDelegate.Execute(claim.GetComponent<UIButton>().onClick);
                Assert.True(EngineLoop.RunUntil(() => bounty.Claimed, 600));
                Assert.Equal(doubloons + 100, player.Inventory.Currency.Doubloons);

                // Requests are counted before the second click, so `Skip(requests)` looks only at
                // what that click sent. Neither a hidden button nor a new "/reward/bounty" request
                // may appear.
                int requests = run.Server.RequestLog.Count;
                EventDelegate.Execute(claim.GetComponent<UIButton>().onClick);
                EngineLoop.Run(60);
                Assert.False(claim.gameObject.activeSelf);
                Assert.DoesNotContain(run.Server.RequestLog.Skip(requests), r => r.Contains("/reward/bounty"));
            }
        }

        [Fact]
        public void ClaimOnAnEarlierDateDoesNotCountToday()
        {
            using (var run = new GameRun())
            {
                var player = InWorld(run);
                player.Progression.Rank = 2;
                // As the profile brings it: claimed on the same day of the month, a year back.
                player.DailyBountyCompletionTimestamps["bounty_win_fights"] = ServerClock.ToMilliseconds(TimeTracker.Instance.ServerTime.AddYears(-1));
                Assert.False(DailyBountiesManager.Instance.CurrentDailyBounties.Single().Claimed);
            }
        }

        /// <summary>
        /// The achievement is expected to unlock on exactly the fifth call: after four it is still
        /// absent, and the fifth adds it.
        /// </summary>
        [Fact]
        public void FocusActionsUnlockTheirAchievementAtItsTarget()
        {
            using (var run = new GameRun())
            {
                var progression = InWorld(run).Progression;
                TileType tile = null; // the tile type is not counted
                for (int i = 0; i < 4; i++) DataTracker.Instance.OnFocusAction(tile);
                Assert.DoesNotContain("achievement_grid_1", progression.UnlockedAchievementIds);
                DataTracker.Instance.OnFocusAction(tile);
                Assert.Contains("achievement_grid_1", progression.UnlockedAchievementIds);
            }
        }

        [Fact]
        public void InboxBadgeShowsForANewMessageAndClearsWhenItIsRead()
        {
            using (var run = new GameRun())
            {
                InWorld(run).Progression.Rank = 1; // the message box opens at rank 1
                // The message is stamped with the server clock's current time, so it counts as new
                // when the boot step fetches it.
                run.Server.State.Messages.Add(new Message { Id = 1, Type = MessageType.Text, ReceptionDateIso = ServerClock.ToIso(run.Server.Clock.Now) });
                var anchor = new GameObject("InboxAnchor").transform;
                var view = new GameObject("Notifiers").AddComponent<NotifierView>();
                // The notifier view gets its badge prefab and the inbox notifier's anchor by
                // reflection. After the boot step, the badge is looked up as the anchor's first
                // child.
                Set(view, "_notifierPrefab", new GameObject("Badge"));
                Set(Get(view, "_inboxNotifier"), "_Anchor", anchor);
                new GameObject("NotifierController").AddComponent<NotifierController>();
                new GameObject("NotifierContext").AddComponent<NotifierContext>();
                new GameObject("TimeLimitedEvents").AddComponent<TimeLimitedEventContext>();
                var box = new GameObject("MessageBox").AddComponent<MessageBoxContext>();
                // The message box is registered under the id "MessageBox". One loop step follows,
                // before the messages are fetched.
                box.gameObject.AddComponent<RegisterComponent>().Id = "MessageBox";
                EngineLoop.Step();

                RunStep(new RetreiveMessagesBootStep());
                var badge = anchor.GetChild(0).gameObject;
                Assert.True(badge.activeSelf);

                // Only the `Id` is filled in. The click is expected to find message 1 by id, mark
                // it read and hide the badge within 600 loop checks.
                var message = new Message { Id = 1 };
                ((IMessageBoxController)box.MessageBoxController).FeedEventDispatcher.OnMessageClicked.Invoke(message);
                Assert.True(EngineLoop.RunUntil(() => !badge.activeSelf, 600));
            }
        }

        /// <summary>Starts as a guest and waits for the world map scene, which replaces the objects made before it.</summary>
        private static Lorrorio.SabersEdge.Player InWorld(GameRun run)
        {
            return run.StartInWorld();
        }

        private static void RunStep(Lorrorio.Boot.BaseBootStep step)
        {
            // The predicate passed to `RunUntil` calls `MoveNext`, so each check advances the boot
            // step's routine by one step. The assert fails if the routine has not finished within
            // 600 checks.
            var routine = step.Run();
            Assert.True(EngineLoop.RunUntil(() => !routine.MoveNext(), 600));
        }

        /// <summary>The bounties popup as the scene holds it, with a row prefab that has a claim button.</summary>
        private static UIDailyBountiesView MakeBountiesView(out Transform grid)
        {
            // The view's private fields are set by reflection. The row is made inactive before
            // use, so it serves only as a template for the rows the grid creates.
            var view = new GameObject("DailyBountiesView").AddComponent<UIDailyBountiesView>();
            var row = new GameObject("Row");
            new GameObject("ClaimButton").AddComponent<UIButton>().transform.parent = row.transform;
            row.SetActive(false);
            var gridComponent = new GameObject("Grid").AddComponent<UIGrid>();
            grid = gridComponent.transform;
            Set(view, "_root", new GameObject("Root"));
            Set(view, "_scrollView", new GameObject("Scroll").AddComponent<UIScrollView>());
            Set(view, "_grid", gridComponent);
            Set(view, "_rowPrefab", row.transform);
            return view;
        }

        /// <summary>
        /// Looks up only non-public instance fields on the object's runtime type. A misspelt name
        /// gives a null `FieldInfo`, so `Get` or `Set` then throws `NullReferenceException`.
        /// </summary>
        private static FieldInfo Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        private static object Get(object o, string name) => Field(o, name).GetValue(o);

        private static void Set(object o, string name, object value) => Field(o, name).SetValue(o, value);
    }
}
