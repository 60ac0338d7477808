namespace Game.Tests.Fight
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.SabersEdge;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.SabersEdge.Services;
    using Game.Tests.WorldMap;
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
        private UIEndCombatComponent _endCombat;

        /// <summary>What the objects of the end-combat panel and its prefabs hold where a field's type does not tell.</summary>
        private static readonly Dictionary<string, Type[]> Parts = new Dictionary<string, Type[]>
        {
            { "UIEndCombatComponent.VictoryAnimPanel", new[] { typeof(UIEndGameVictoryComponent) } },
            { "UIEndCombatComponent.DefeatAnimPanel", new[] { typeof(UIEndGameDefeatComponent) } },
            { "UIEndCombatComponent.MessageLabel", new[] { typeof(UILabel), typeof(UILocalize) } },
            { "UIEndGameVictoryExperienceStep._cameoPrefab", new[] { typeof(UIEndGameVictoryCameoComponent) } },
            { "UIEndGameDefeatComponent._cameoPrefab", new[] { typeof(UIEndGameDefeatCameoComponent) } },
            { "UIEndGameCurrencyDisplay._rewardPrefab", new[] { typeof(UIRewardComponent) } },
            { "UIEndGameVictoryUniqueRewardStep._rewardPrefab", new[] { typeof(UIRewardComponent), typeof(UIEndGameUniqueRewardComponent) } },
        };

        /// <summary>
        /// Gives each empty serialized reference of a part (and of the serializable steps it holds) an object of its own:
        /// a child of the part, or of the inactive prefab holder for a prefab; a transform holds the anchors "1" to "4".
        /// </summary>
        private static void Fill(object target, GameObject owner, GameObject prefabs)
        {
            for (var type = target.GetType(); type.Assembly == typeof(GameOverComponent).Assembly; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(target);
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                        continue;
                    if (value != null && !(value is UnityEngine.Object) && field.FieldType.IsDefined(typeof(SerializableAttribute), false))
                        Fill(value, owner, prefabs);
                    if (value != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsAbstract)
                        continue;
                    var part = new GameObject(field.Name);
                    part.transform.SetParent((field.Name.EndsWith("Prefab") ? prefabs : owner).transform, false);
                    Type[] types;
                    foreach (var t in Parts.TryGetValue(type.Name + "." + field.Name, out types) ? types : field.FieldType == typeof(GameObject) ? new Type[0] : new[] { field.FieldType })
                        Fill(part.GetComponent(t) ?? part.AddComponent(t), part, prefabs);
                    for (int i = 1; field.FieldType == typeof(Transform) && i <= 4; i++)
                        new GameObject(i.ToString()).transform.SetParent(part.transform, false);
                    field.SetValue(target, field.FieldType == typeof(GameObject) ? part : (object)part.GetComponent(field.FieldType));
                }
            }
        }

        /// <summary>The main game scene's end-combat panel, registered as "EndCombat", and its game-over object (with a blank panel prefab).</summary>
        private static void GameOver()
        {
            var prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            var panel = new GameObject("EndCombat");
            panel.SetActive(false);
            Fill(panel.AddComponent<UIEndCombatComponent>(), panel, prefabs);
            panel.AddComponent<RegisterComponent>().Id = "EndCombat";
            panel.SetActive(true);
            var go = new GameObject("GameOver");
            go.SetActive(false);
            go.AddComponent<GameOverComponent>().VictoryPanelPrefab = new GameObject("VictoryPanel");
            go.SetActive(true);
        }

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

        /// <summary>The fight started on the server and loaded, its fighters on the board, as a new player's first fight.</summary>
        internal static GameplayManager Open(GameRun run, out CharacterComponent captain, out CharacterComponent enemy, ETileTypeId holding = ETileTypeId.ATTACK_SWORD)
        {
            var gameplay = CommandTests.StartFight(run, out captain, out enemy, holding);
            CameoHolder();
            GameOver();
            EncounterServiceResult? started = null;
            ServiceLocator.Get<IEncounterService>().StartEncounter(gameplay.StageManager.PlayerManager.CurrentEncounter, new[] { captain.Character }, r => started = r);
            Assert.True(EngineLoop.RunUntil(() => started == EncounterServiceResult.Success, 600));
            TransitionManager.Instance.LoadEncounter(gameplay.StageManager.PlayerManager.CurrentEncounter, false);
            return gameplay;
        }

        private EncounterCompletedResult Fight(GameplayManager gameplay, System.Action onPlayersTurn, bool endScreen = true)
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
                for (int frame = 0; frame < 3000 && gameplay != null && _states.LastOrDefault() != StageState.GameOver; frame++)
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
            if (!endScreen)
                return _result;
            Assert.Equal(StageState.GameOver, gameplay.StageManager.CurrentStageState);
            Assert.Same(_result, DataManager.Instance.LastGameResult);
            // The game-over message, then the end screen once the server has answered the encounter's end.
            _endCombat = RegisterComponent.GetComponent<UIEndCombatComponent>("EndCombat");
            Assert.True(EngineLoop.RunUntil(() => _endCombat.VictoryAnimPanel.activeSelf || _endCombat.DefeatAnimPanel.activeSelf, 600));
            Assert.False(_endCombat.MessageLabel.gameObject.activeSelf);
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
                // The defeat screen holds the crew.
                Assert.False(_endCombat.VictoryAnimPanel.activeSelf);
                var cameo = Assert.Single(_endCombat.DefeatAnimPanel.GetComponentsInChildren<UIEndGameDefeatCameoComponent>());
                Assert.Same(captain.Character, cameo.Get<Character>("_character"));
            }
        }

        /// <summary>
        /// With a doubloons tile on the bottom row, for a player whose rank unlocks exotic tiles, the tile is collected
        /// after the killing blow and what it paid goes with the encounter's end to the server and onto the victory screen.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AKillingBlowOnTheLastEnemyEndsTheFightInVictoryBeforeTheEnemyPlays(bool doubloonsTile)
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                var inventory = DataManager.Instance.CurrentPlayer.Inventory;
                int doubloons = inventory.Currency.Doubloons;
                BaseTileComponent tile = null;
                var result = Fight(gameplay, () =>
                {
                    enemy.Character.ChangeHealth(-(enemy.Character.Health - 1));
                    if (doubloonsTile)
                    {
                        DataManager.Instance.CurrentPlayer.Progression.Rank = DataManager.Instance.GameConfiguration.UnlockConfiguration.ExoticRank;
                        var face = gameplay.GridManager.ActiveFace;
                        face.StartCoroutine(face.ReplaceTileAnimated(face.GetSlotAt(0, 5), DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.EXOTIC_EXTRA_DOUBLOONS)));
                        Assert.True(EngineLoop.RunUntil(() => !face.IsSwapping(), 600));
                        tile = face.GetSlotAt(0, 5).Tile;
                    }
                });
                int bonus = doubloonsTile ? tile.Value : 0;

                Assert.Equal(new[] { captain }, _turns);
                Assert.True(enemy.IsDefeated());
                Assert.Equal(GameResult.Victory, result.Victory);
                Assert.Equal(3, result.Rating);
                Assert.Same(captain.Character, Assert.Single(result.Team));
                Assert.Equal(doubloonsTile ? 1 : 0, result.NbGoldTiles);
                Assert.Equal(bonus, result.BonusGoldAmount);
                // A first fight's reputation does not reach the next rank.
                if (!doubloonsTile)
                    Assert.False(result.PlayerReputationRankUp);

                // The server's reward and the tile's doubloons are in the inventory, and the victory screen opens on its
                // reputation step.
                Assert.Equal(100, result.Rewards.FightRewardItem.Reward.Currency.Doubloons);
                Assert.Equal(doubloons + 100 + bonus, inventory.Currency.Doubloons);
                Assert.Equal(run.Server.State.Wallet.Doubloons, inventory.Currency.Doubloons);
                var victory = _endCombat.VictoryAnimPanel.GetComponent<UIEndGameVictoryComponent>();
                Assert.True(victory.Get<GameObject>("_reputationRoot").activeSelf);
                Assert.False(victory.Get<GameObject>("_experienceRoot").activeSelf);

                // Taps go through the steps: the currency step counts both up on one card; the last one leaves for the
                // world map.
                var experience = victory.Get<UIEndGameVictoryExperienceStep>("_experienceStep");
                _endCombat.OnMapClick();
                Assert.True(EngineLoop.RunUntil(() => experience.Get<bool>("_currencyDone"), 600));
                var card = Assert.Single(experience.Get<UIEndGameCurrencyDisplay>("_currencyDisplay").Get<List<UIRewardComponent>>("_rewardComponents"));
                Assert.Equal((100 + bonus).ToString(), card.Label.text);
                int ended = 0;
                EHUDEvents.EndGameClickedHandler clicked = () => ended++;
                EHUDEvents.EndGameClickedEvent += clicked;
                for (int tap = 0; tap < 10 && ended == 0; tap++)
                {
                    _endCombat.OnMapClick();
                    EngineLoop.Step();
                }
                EHUDEvents.EndGameClickedEvent -= clicked;
                Assert.Equal(1, ended);
                Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == global::Scene.WorldGameScene, 600));
            }
        }

        /// <summary>An encounter end the server refuses shows no end screen: the player goes back to the world map.</summary>
        [Fact]
        public void AnEncounterEndTheServerRefusesTakesThePlayerBackToTheWorldMap()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                Fight(gameplay, () =>
                {
                    run.Server.State.CurrentEncounterId = null;
                    enemy.Character.ChangeHealth(-(enemy.Character.Health - 1));
                }, endScreen: false);

                // The world map loads in place of the fight.
                Assert.True(EngineLoop.RunUntil(() => gameplay == null, 600));
            }
        }

        /// <summary>
        /// For a player whose rank unlocks exotic tiles, an extra action tile collected after the captain's action gives
        /// the captain the next turn again; the turn after that goes on to the enemy as before.
        /// </summary>
        [Fact]
        public void AnExtraActionTileGivesItsFighterTheNextTurnAgain()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                EStageEvents.StageStateChangedHandler changed = s =>
                {
                    if (s == StageState.Idle)
                        _turns.Add(gameplay.StageManager.PlayerManager.CurrentCharacter);
                };
                EStageEvents.StageStateChangedEvent += changed;
                Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
                DataManager.Instance.CurrentPlayer.Progression.Rank = DataManager.Instance.GameConfiguration.UnlockConfiguration.ExoticRank;
                var fallen = new HashSet<CharacterComponent>();
                var tiles = DataManager.Instance.TileTypeDatabase;
                for (int turn = 1; turn <= 2 && _turns.LastOrDefault() != enemy; turn++)
                {
                    Assert.True(EngineLoop.RunUntil(() => _turns.Count == turn && gameplay.GridManager.GridState == GridState.Idle, 3000));
                    var face = gameplay.GridManager.ActiveFace;
                    var links = new[] { face.GetSlotAt(0, 0), face.GetSlotAt(1, 0), face.GetSlotAt(2, 0) };
                    foreach (var slot in links)
                        face.StartCoroutine(face.ReplaceTileAnimated(slot, tiles.GetTypeById(ETileTypeId.ATTACK_SWORD)));
                    if (turn == 1)
                        face.StartCoroutine(face.ReplaceTileAnimated(face.GetSlotAt(0, 5), tiles.GetTypeById(ETileTypeId.EXOTIC_EXTRA_ACTION)));
                    Assert.True(EngineLoop.RunUntil(() => !face.IsSwapping(), 600));
                    enemy.Character.ChangeHealth(enemy.Character.MaxHealth);
                    EConnectivityEvents.TileDragStarted(links[0]);
                    EConnectivityEvents.TileDragUpdated(links[1]);
                    EConnectivityEvents.TileDragUpdated(links[2]);
                    EConnectivityEvents.DragStopped();
                    for (int frame = 0; frame < 3000 && _turns.Count == turn; frame++)
                    {
                        Art(gameplay, fallen);
                        EngineLoop.Step();
                    }
                }
                EStageEvents.StageStateChangedEvent -= changed;

                Assert.Equal(new[] { captain, captain, enemy }, _turns);
            }
        }

        /// <summary>
        /// Once the player's rank unlocks focus tiles, the links' weight turns the face's tiles into focus tiles; a
        /// link through one makes the sword's focus attack.
        /// </summary>
        [Fact]
        public void ALinkThroughAFocusTileOfAPlayerOfTheFocusRankMakesAFocusCommand()
        {
            using (var run = new GameRun())
            {
                CharacterComponent captain, enemy;
                var gameplay = Open(run, out captain, out enemy);
                Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
                Assert.True(EngineLoop.RunUntil(() => gameplay.StageManager.CurrentStageState == StageState.Idle && gameplay.GridManager.GridState == GridState.Idle, 600));
                DataManager.Instance.CurrentPlayer.Progression.Rank = DataManager.Instance.GameConfiguration.UnlockConfiguration.FocusRank;
                var face = gameplay.GridManager.ActiveFace;
                var sword = face.GetSlotAt(0, 0).Tile.TileType;
                face.UpdateFocusWeight(new ConnectionInfo { CharacterComponent = captain, Type = sword, Force = 1000 });
                Assert.True(face.GetSlotAt(1, 0).Tile.IsFocused);

                EConnectivityEvents.TileDragStarted(face.GetSlotAt(0, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(2, 0));
                EConnectivityEvents.DragStopped();

                var group = Assert.Single(gameplay.StageManager.CommandManager.Get<List<CommandGroup>>("_pendingGroups"));
                Assert.True(Assert.IsType<AttackMeleeCommand>(Assert.Single(group.CommandList)).IsFocusCommand);
            }
        }
    }
}
