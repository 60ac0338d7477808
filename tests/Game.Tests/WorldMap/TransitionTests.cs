namespace Game.Tests.WorldMap
{
    using Lorrorio.SabersEdge.Data;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using Xunit;

    public class TransitionTests
    {
        [Fact]
        public void EncounterGoesOnToTheMainGameAndItsLocation()
        {
            using (var run = new GameRun())
            {
                Scene.EnterWorld(run);
                var encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;

                TransitionManager.Instance.LoadEncounter(encounter);
                // Asserting RunUntil's result makes a main game scene that never becomes active
                // fail here, not at the later checks.
                Assert.True(EngineLoop.RunUntil(() => SceneManager.GetActiveScene().name == global::Scene.MainGameScene, 600));
                Assert.Same(encounter, TransitionManager.Instance.Encounter);
                Assert.Equal(EncounterState.CurrentAvailable, encounter.State);

                // The environment loads in its own task, begun only once the encounter's scene is
                // active; the location and Env_Port are checked after that task stops running.
                var environment = new Lorrorio.Core.Task(TransitionManager.Instance.LoadEncounterEnvironment());
                Assert.True(EngineLoop.RunUntil(() => !environment.Running, 600));
                Assert.Equal("Port Royal", TransitionManager.Instance.Location.Name);
                Assert.True(SceneManager.GetSceneByName("Env_Port").isLoaded);
            }
        }
    }
}
