namespace Game.Tests.Fight
{
    using System.Collections.Generic;
    using System.Linq;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Events;
    using UnityEngine;
    using Xunit;

    /// <summary>
    /// A whole fight of encounter_main_1 (the captain against the brute; the captain's gauge fills first) from the
    /// end of loading to its end, on the frame loop: the player links on the grid, the AI plays the brute's turns.
    /// </summary>
    public class StageTests
    {
        private readonly List<StageState> _states = new List<StageState>();
        private readonly List<CharacterComponent> _turns = new List<CharacterComponent>();
        private EncounterCompletedResult _result;

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
        }

        private static T Part<T>(GameObject parent, string name) where T : Component
        {
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child.AddComponent<T>();
        }

        /// <summary>The fight's UI holds the cameo holder: a portrait cameo on its anchor, no side cameos.</summary>
        private static void CameoHolder()
        {
            new GameObject("UICamera").AddComponent<Camera>().gameObject.tag = "UI_Camera";
            var cameo = new GameObject("Cameo");
            cameo.SetActive(false);
            var component = cameo.AddComponent<CameoComponent>();
            Set(component, "_portraitTexture", Part<UITexture>(cameo, "Portrait"));
            foreach (var part in new[] { "_frameSprite", "_backgroundSprite", "_factionSprite" })
                Set(component, part, Part<UISprite>(cameo, part));
            foreach (var part in new[] { "_levelLabel", "_powerLabel" })
                Set(component, part, Part<UILabel>(cameo, part));
            Set(component, "_inComboGO", Part<Transform>(cameo, "InCombo").gameObject);
            Set(component, "_statsGO", Part<Transform>(cameo, "Stats").gameObject);
            var holder = new GameObject("CameoHolder");
            holder.SetActive(false);
            var cameos = holder.AddComponent<CameoHolderComponent>();
            Set(cameos, "_anchor", Part<Transform>(holder, "Anchor"));
            Set(cameos, "_leftAnchors", new List<Transform>());
            Set(cameos, "_rightAnchors", new List<Transform>());
            Set(cameos, "_cameoComponentPrefab", component);
            holder.AddComponent<RegisterComponent>().Id = "CameoHolder";
            holder.SetActive(true);
        }

        /// <summary>The art's part: an attack clip lands its blow, a death clip ends, through the fighter's rig and model.</summary>
        private static void Art(GameplayManager gameplay, HashSet<CharacterComponent> fallen)
        {
            foreach (var fighter in gameplay.StageManager.PlayerManager.PlayerCharacters.Concat(gameplay.StageManager.PlayerManager.EnemyCharacters))
            {
                if (fighter.State == CharacterState.Attacking)
                {
                    var rig = fighter.GetComponentInChildren<AnimationEventHelper>();
                    rig.GetComponent<Animator>().Play("Attack");
                    rig.SequenceTrigger("AttackOnHit");
                    rig.GetComponent<Animator>().Play("Root");
                }
                if (fighter.IsDying && fallen.Add(fighter))
                {
                    fighter.gameObject.SendMessage("DeathTriggered");
                    fighter.gameObject.SendMessage("Defeated");
                }
            }
        }

        private GameplayManager Open(GameRun run, out CharacterComponent captain, out CharacterComponent enemy)
        {
            var gameplay = CommandTests.StartFight(run, out captain, out enemy);
            CameoHolder();
            TransitionManager.Instance.LoadEncounter(gameplay.StageManager.PlayerManager.CurrentEncounter, false);
            return gameplay;
        }

        private EncounterCompletedResult Fight(GameplayManager gameplay, System.Action onPlayersTurn)
        {
            EStageEvents.StageStateChangedHandler changed = s =>
            {
                _states.Add(s);
                if (s == StageState.Idle)
                {
                    _turns.Add(gameplay.StageManager.PlayerManager.CurrentCharacter);
                }
            };
            EStageEvents.GameOverHandler over = r => _result = r;
            EStageEvents.StageStateChangedEvent += changed;
            EStageEvents.GameOverEvent += over;
            try
            {
                // The fight's rolls (AI choice, critical hits, fumbles) start from one seed, so it plays the same each run.
                UnityEngine.Random.InitState(2);
                Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
                Assert.True(EngineLoop.RunUntil(() => _turns.Count == 1 && gameplay.GridManager.GridState == GridState.Idle, 600));
                onPlayersTurn();
                // The player's link of the top row's swords, sword and axe.
                var face = gameplay.GridManager.ActiveFace;
                EConnectivityEvents.TileDragStarted(face.GetSlotAt(0, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(2, 0));
                EConnectivityEvents.DragStopped();
                var fallen = new HashSet<CharacterComponent>();
                for (int frame = 0; frame < 3000 && _states.LastOrDefault() != StageState.GameOver; frame++)
                {
                    Art(gameplay, fallen);
                    EngineLoop.Step();
                }
                EngineLoop.Run(5);
            }
            finally
            {
                EStageEvents.StageStateChangedEvent -= changed;
                EStageEvents.GameOverEvent -= over;
            }
            Assert.Equal(StageState.GameOver, gameplay.StageManager.CurrentStageState);
            Assert.Same(_result, DataManager.Instance.LastGameResult);
            return _result;
        }

        [Fact]
        public void TheEnemysTurnPlayedByTheAIDefeatsTheCrewAndTheFightEndsInDefeat()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                var result = Fight(gameplay, () => captain.Character.ChangeHealth(-(captain.Character.Health - 1)));

                Assert.Equal(new[] { captain, enemy }, _turns);
                Assert.Equal(new[]
                {
                    StageState.GameStartIntro, StageState.BattleDialogue, StageState.UpdateSpeeds,
                    StageState.Idle, StageState.CameraIntro, StageState.Action, StageState.CameraOutro, StageState.Standby, StageState.UpdateSpeeds,
                    StageState.Idle, StageState.CameraIntro, StageState.Action, StageState.CameraOutro, StageState.Standby,
                    StageState.GameOver, StageState.UpdateSpeeds,
                }, _states);
                Assert.True(captain.IsDefeated());
                Assert.True(enemy.Character.Health < enemy.Character.MaxHealth);
                Assert.Equal(GameResult.Defeat, result.Victory);
                Assert.Equal(0, result.Rating);
            }
        }

        [Fact]
        public void AKillingBlowOnTheLastEnemyEndsTheFightInVictoryBeforeTheEnemyPlays()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                var result = Fight(gameplay, () => enemy.Character.ChangeHealth(-(enemy.Character.Health - 1)));

                Assert.Equal(new[] { captain }, _turns);
                Assert.True(enemy.IsDefeated());
                Assert.Equal(GameResult.Victory, result.Victory);
                Assert.Equal(3, result.Rating);
                Assert.Same(captain.Character, Assert.Single(result.Team));
            }
        }
    }
}
