/*
 * Builds tutorials in code the way a scene holds them, then checks how they unlock, move through
 * steps, fork and record completion. Each test opens a GameRun, starts as a guest and waits for
 * the world map. Only after that does it build a manager object with its unlock conditions and
 * inactive child steps, because loading that scene destroys objects made earlier. Private fields
 * are set through reflection in Add. Tests drive the tutorial by sending messenger events and
 * stepping the engine loop, then read each step's activeSelf to see which step is running.
 */
namespace Game.Tests.Tutorial
{
    using System.Linq;
    using System.Reflection;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.SabersEdge.Tutorial;
    using Lorrorio.SabersEdge.Tutorial.Action;
    using Lorrorio.SabersEdge.Tutorial.SuccessCondition;
    using Lorrorio.SabersEdge.Tutorial.UnlockCondition;
    using UnityEngine;
    using Xunit;

    public class TutorialTests
    {
        /// <summary>
        /// Sending events calls handlers at once, so the banner action and step changes can be
        /// checked right after each Send, with no frame stepped.
        /// </summary>
        [Fact]
        public void UnlockedTutorialRunsItsStepsInTurnAndIsRecordedComplete()
        {
            // Dispose calls Unregister(run), which removes every handler registered below with run
            // as recipient, so none carry over into the next test.
            using (var run = new GameRun())
            {
                var player = StartInWorld(run);
                string completed = null;
                Messenger.Default.Register<TutorialCompletedEvent>(run, e => completed = e.TutorialId);
                var banner = new GameObject("Banner");
                // The banner starts inactive, so seeing it active proves the first step's action
                // ran.
                banner.SetActive(false);
                var tutorial = MakeTutorial("tutorial_intro");
                // Giving the player's current rank as the goal makes the unlock condition true as
                // soon as the tutorial is shown.
                Add<PlayerRankReached>(tutorial, "_rank", player.Progression.Rank);
                var first = AddStep(tutorial);
                Add<SetGameObjectActive>(first, "_gameObject", banner, "_active", true);
                Add<SuccessConditionOnGoingBackToWorldMap>(first);
                var second = AddStep(tutorial);
                // The test steps five frames after this step starts, which is more than the three
                // this condition waits.
                Add<SuccessConditionWaitFrames>(second, "_frames", 3);

                Messenger.Default.Send(new OnShowTutorialEvent());
                Assert.True(banner.activeSelf);
                // Ten frames pass with no back-to-map event and the first step stays on, so that
                // step waits for the event and not for time.
                EngineLoop.Run(10);
                Assert.True(first.activeSelf);
                Assert.False(second.activeSelf);

                Messenger.Default.Send(new OnGoingBackToWorldMapEvent());
                Assert.False(first.activeSelf);
                Assert.True(second.activeSelf);
                Assert.Null(completed);
                EngineLoop.Run(5);
                Assert.False(second.activeSelf);
                Assert.Equal("tutorial_intro", completed);
                Assert.True(EngineLoop.RunUntil(() => run.Server.State.Progression != null && run.Server.State.Progression.TutorialsCompleted.Contains(1), 600));

                // The scene holding it loads again: the tutorial stays done.
                var again = AddStep(MakeTutorial("tutorial_intro"));
                // A second manager with the same id sees the tutorial already recorded and leaves
                // its step off.
                Messenger.Default.Send(new OnShowTutorialEvent());
                EngineLoop.Run(3);
                Assert.False(again.activeSelf);
            }
        }

        /// <summary>
        /// Both conditions are needed: three frames at rank 2 without the intro recorded change
        /// nothing, and adding the record starts the step on the very next frame.
        /// </summary>
        [Fact]
        public void LockedTutorialStartsOnTheFrameAllItsConditionsHold()
        {
            using (var run = new GameRun())
            {
                var player = StartInWorld(run);
                var tutorial = MakeTutorial("tutorial_forge");
                Add<PlayerRankReached>(tutorial, "_rank", 2);
                Add<TutorialDone>(tutorial, "_tutorialId", "tutorial_intro");
                var step = AddStep(tutorial);
                Add<SuccessConditionWaitForMessage>(step);

                Messenger.Default.Send(new OnShowTutorialEvent());
                player.Progression.Rank = 2;
                EngineLoop.Run(3);
                Assert.False(step.activeSelf);

                // This changes the client's player directly, with no server round trip, so the
                // next frame's check sees it.
                player.Progression.TutorialsCompleted.Add(1);
                EngineLoop.Step();
                Assert.True(step.activeSelf);
            }
        }

        /// <summary>
        /// The forge tutorial's first step waits for the intro to complete, and it stays off while
        /// the intro runs.
        /// </summary>
        [Fact]
        public void OnlyOneTutorialRunsAtATimeAndAStepAlreadyMetMovesOn()
        {
            using (var run = new GameRun())
            {
                StartInWorld(run);
                var intro = MakeTutorial("tutorial_intro");
                var introDone = Add<SuccessConditionWaitForMessage>(AddStep(intro));
                var forge = MakeTutorial("tutorial_forge");
                var waitIntro = AddStep(forge);
                Add<SuccessConditionTutorialCompleted>(waitIntro, "_tutorialId", "tutorial_intro");
                var last = AddStep(forge);
                Add<SuccessConditionWaitForMessage>(last);

                Messenger.Default.Send(new OnShowTutorialEvent());
                EngineLoop.Run(3);
                Assert.True(introDone.gameObject.activeSelf);
                Assert.False(waitIntro.activeSelf);

                // When Success is called directly, the intro finishes. Within one frame the forge
                // tutorial starts, finds its first condition already met, and moves on to its last
                // step.
                introDone.Success();
                EngineLoop.Step();
                Assert.False(waitIntro.activeSelf);
                Assert.True(last.activeSelf);
            }
        }

        /// <summary>
        /// MarkTutorialAsComplete sends the completion event when its step starts. Ending the whole
        /// tutorial later must not send it again or add a second record.
        /// </summary>
        [Fact]
        public void EarlyMarkRecordsOnceAndTheRemainingStepsRun()
        {
            using (var run = new GameRun())
            {
                var player = StartInWorld(run);
                int events = 0;
                Messenger.Default.Register<TutorialCompletedEvent>(run, e => events++);
                var tutorial = MakeTutorial("tutorial_intro");
                var reward = AddStep(tutorial);
                reward.AddComponent<MarkTutorialAsComplete>();
                var rewardDone = Add<SuccessConditionWaitForMessage>(reward);
                var outro = AddStep(tutorial);
                var outroDone = Add<SuccessConditionWaitForMessage>(outro);

                Messenger.Default.Send(new OnShowTutorialEvent());
                Assert.Equal(1, events);

                rewardDone.Success();
                // This End call arrives after the step has already moved on, so it must leave the
                // now-running outro step alone.
                reward.GetComponent<EndTutorialStepCallback>().End(); // late: must not end the next step
                Assert.True(outro.activeSelf);

                outroDone.Success();
                Assert.False(outro.activeSelf);
                Assert.Equal(1, events);
                Assert.Equal(1, player.Progression.TutorialsCompleted.Count(i => i == 1));
            }
        }

        [Fact]
        public void ForkRunsTheChosenPathThenEndsItsStep()
        {
            using (var run = new GameRun())
            {
                StartInWorld(run);
                var tutorial = MakeTutorial("tutorial_intro");
                var fork = AddStep(tutorial);
                var paths = new[] { new GameObject("PathA"), new GameObject("PathB") };
                // Under the fork, the path objects stay activeSelf but inactive in the hierarchy
                // until the fork step starts.
                foreach (var path in paths) path.transform.parent = fork.transform;
                var skipped = Add<SuccessConditionWaitForMessage>(AddStep(paths[0]));
                var chosen = Add<SuccessConditionWaitForMessage>(AddStep(paths[1]));
                var after = AddStep(tutorial);
                Add<SuccessConditionWaitForMessage>(after);
                // The paths are passed as a list, in the order StartPath indexes them, so index 1
                // is PathB.
                var forking = Add<TutorialForking>(fork, "_paths", paths.ToList());

                Messenger.Default.Send(new OnShowTutorialEvent());
                forking.StartPath(1);
                Assert.True(chosen.gameObject.activeSelf);
                Assert.False(skipped.gameObject.activeSelf);

                chosen.Success();
                Assert.False(fork.activeSelf);
                Assert.True(after.activeSelf);
            }
        }

        /// <summary>
        /// Setting _victory to false makes this step wait for a defeat, so the true (victory) event
        /// passes without effect.
        /// </summary>
        [Fact]
        public void AStepWaitingForADefeatIgnoresAVictoryAndEndsOnTheDefeat()
        {
            using (var run = new GameRun())
            {
                StartInWorld(run);
                var step = AddStep(MakeTutorial("tutorial_intro"));
                Add<SuccessConditionEncounterEnded>(step, "_victory", false);

                Messenger.Default.Send(new OnShowTutorialEvent());
                Assert.True(step.activeSelf);
                Messenger.Default.Send(new EncounterEndedEvent(true));
                Assert.True(step.activeSelf);
                Messenger.Default.Send(new EncounterEndedEvent(false));
                Assert.False(step.activeSelf);
            }
        }

        // Guest login and the game loaded; tutorials live in the scene it ends in, the world map.
        private static Lorrorio.SabersEdge.Player StartInWorld(GameRun run)
        {
            var player = run.StartAsGuest();
            // The scene load can take many frames, so the loop waits up to 600 frames for the
            // world map to become the active scene.
            Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == Scene.WorldGameScene, 600));
            return player;
        }

        // A tutorial as its scene holds it: the manager (its unlock conditions beside it), each step an
        // inactive child with its actions and success condition.
        private static GameObject MakeTutorial(string id)
        {
            return Add<TutorialStepManager>(new GameObject(id), "_tutorialId", id).gameObject;
        }

        private static GameObject AddStep(GameObject parent)
        {
            var step = new GameObject("Step");
            step.transform.parent = parent.transform;
            // Steps start inactive, and the manager turns each one on in sibling order.
            step.SetActive(false);
            return step;
        }

        /// <summary>
        /// The fields arrive as name and value pairs. For example, "_gameObject", banner,
        /// "_active", true sets two fields, with i at 0 and then 2.
        /// </summary>
        private static T Add<T>(GameObject go, params object[] fields) where T : Component
        {
            var component = go.AddComponent<T>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                var type = typeof(T);
                while (type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic) == null) type = type.BaseType;
                type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
            }
            // The component is returned so that tests can call it, such as Success or StartPath,
            // or take its gameObject.
            return component;
        }
    }
}
