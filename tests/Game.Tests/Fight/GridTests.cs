namespace Game.Tests.Fight
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Game.Tests.WorldMap;
    using Lorrorio.AssetBundles;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Fight;
    using Lorrorio.SabersEdge.Services;
    using PathologicalGames;
    using UnityEngine;
    using Xunit;

    /// <summary>
    /// The grid of encounter_main_1, whose configuration forces the top row to sword, sword, axe,
    /// pistol, sword, pistol and the second row to pistols, on the player's turn.
    /// </summary>
    public class GridTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A fighter with the animator and health marker its component holds once initialized, put on the
        /// cell by the stage's own placing.
        /// </summary>
        private static CharacterComponent Place(EncounterPlayerManager players, string side, Character character, BoardCell cell)
        {
            character.InitForCombat();
            var fighter = new GameObject("Fighter").AddComponent<CharacterComponent>();
            fighter.Character = character;
            typeof(CharacterComponent).GetField("_characterAnimator", Private).SetValue(fighter, fighter.gameObject.AddComponent<CharacterAnimatorComponent>());
            typeof(CharacterComponent).GetField("_healthComponent", Private).SetValue(fighter, new GameObject("Health").AddComponent<CharacterHealthComponent>());
            typeof(EncounterPlayerManager).GetMethod("PlaceOnBoard", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { fighter, cell });
            ((List<CharacterComponent>)typeof(EncounterPlayerManager).GetField(side, Private).GetValue(players)).Add(fighter);
            return fighter;
        }

        /// <param name="partner">A second crew member standing beside the fighter, with a face of its own.</param>
        private static GridManager StartTurn(GameRun run, out CharacterComponent fighter, out CharacterComponent enemy, string partner = null)
        {
            run.StartAsGuest();
            EngineLoop.Run(60);
            var encounter = ServiceLocator.Get<IDataService>().Encounters.First(e => e.Id == "encounter_main_1");
            encounter.Initialize();
            // The board prefab holds its Board, as the art does.
            ((GameObject)ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/Prefab_board", null)).AddComponent<Board>();
            var gameplay = new GameObject("GameplayManager").AddComponent<GameplayManager>();

            // The player's fighter and an enemy on the board as the stage places them (the stage's own
            // set-up needs the HUD prefabs).
            var crew = DataManager.Instance.CurrentPlayer.Crew;
            var character = new Character(DataManager.Instance.CharacterDatabase.GetCharacterById("char_captain"));
            crew.AddCharacterAndEquipment(character);
            crew.AddToActiveCrew(character);
            var players = new EncounterPlayerManager(encounter);
            typeof(StageManager).GetField("_encounterPlayerManager", Private).SetValue(gameplay.StageManager, players);
            fighter = Place(players, "_playerCharacters", character, gameplay.StageManager.GameBoard.GetCellByPosition(1, 0));
            enemy = Place(players, "_enemyCharacters", new Character(DataManager.Instance.CharacterDatabase.GetCharacterById("char_brute")),
                gameplay.StageManager.GameBoard.GetCellByPosition(2, 0));
            enemy.IsAIPlayer = true;
            if (partner != null)
            {
                var second = new Character(DataManager.Instance.CharacterDatabase.GetCharacterById(partner));
                crew.AddCharacterAndEquipment(second);
                crew.AddToActiveCrew(second);
                Place(players, "_playerCharacters", second, gameplay.StageManager.GameBoard.GetCellByPosition(1, 1));
            }
            DataTracker.Instance.OnEncounterStarted(encounter);

            var grid = gameplay.GridManager;
            grid.Initialize(encounter);
            grid.OnLoadingCompleted();
            grid.SetPlayerCharacterTurn(fighter);
            EngineLoop.Run(30);
            return grid;
        }

        [Fact]
        public void LinksAreRefusedAcrossAGapOrAbilityAndThreeLinkedTilesBecomeTheFightersAttackOnTheEnemyAndTheFaceRefills()
        {
            using (var run = new GameRun())
            {
                CharacterComponent fighter, enemy;
                var grid = StartTurn(run, out fighter, out enemy);
                var face = grid.GridComponent.Faces[0];
                Assert.Equal(new[] { "tile_attack_sword", "tile_attack_sword", "tile_attack_axe", "tile_attack_pistol" },
                    Enumerable.Range(0, 4).Select(x => face.GetSlotAt(x, 0).Tile.TileType.Id));
                var linked = Enumerable.Range(0, 3).Select(x => face.GetSlotAt(x, 0).Tile).ToList();
                var links = grid.GridComponent.ConnectivityController.ConnectedSlots;

                // Refused: a pistol next to the sword, a sword out of reach; two tiles are too short a link.
                EConnectivityEvents.TileDragStarted(face.GetSlotAt(0, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(0, 1));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(4, 0));
                Assert.Single(links);
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                EConnectivityEvents.DragStopped();
                Assert.Empty(links);
                Assert.Equal(GridState.Idle, grid.GridState);
                Assert.Equal(TileState.Idle, face.GetSlotAt(1, 0).Tile.State);

                EConnectivityEvents.TileDragStarted(face.GetSlotAt(0, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(2, 0));
                EConnectivityEvents.DragStopped();

                var connection = Assert.Single(grid.GridComponent.ConnectivityController.LastComboInfo.Connections);
                Assert.Same(fighter, connection.CharacterComponent);
                Assert.Equal(3, connection.Force);
                Assert.Equal(AbilityType.AttackMelee, connection.Type.AbilityType);
                Assert.All(linked, tile => Assert.True(tile.IsConsumed));
                Assert.Equal(GridState.Destruction, grid.GridState);

                // The link's action: the sword's melee attack by the fighter, aimed at the enemy, waits on
                // the stage's commands.
                var commands = grid.StageManager.CommandManager;
                var group = Assert.Single((List<CommandGroup>)typeof(CommandManager).GetField("_pendingGroups", Private).GetValue(commands));
                var attack = Assert.IsType<AttackMeleeCommand>(Assert.Single(group.CommandList));
                Assert.Same(connection, attack.Info);
                Assert.Same(fighter, attack.Character);
                Assert.Equal(new[] { enemy.Cell }, commands.TargetController.GetTargetCellList(
                    grid.StageManager.GameBoard.GetCellByContent(attack.Character), attack.TileType.TargetingType, null));

                EngineLoop.Run(120);
                Assert.Equal(GridState.Disabled, grid.GridState);
                var slots = Enumerable.Range(0, 6).SelectMany(x => Enumerable.Range(0, 6).Select(y => face.GetSlotAt(x, y))).ToList();
                Assert.All(slots, slot => Assert.False(slot.IsEmpty));
                Assert.DoesNotContain(slots, slot => linked.Contains(slot.Tile));
            }
        }

        [Fact]
        public void ALinkCarriedOntoAFaceWithNoMatchingTileBesideItsEntryEndsThereAndIsConsumed()
        {
            using (var run = new GameRun())
            {
                CharacterComponent fighter, enemy;
                var grid = StartTurn(run, out fighter, out enemy, "char_gunner");
                // The fight's UI: the cameo holder, which shows the partner's cameo as the link carries on, and the
                // sparkle a link over two faces sends flying.
                var cameo = Scene.Make<CameoComponent>("Cameo").Set("_inComboGO", new GameObject("InCombo"));
                var holder = Scene.Make<CameoHolderComponent>("CameoHolder").Set("_leftAnchors", new List<Transform>())
                    .Set("_rightAnchors", new List<Transform>()).Set("_cameoComponentPrefab", cameo);
                holder.gameObject.AddComponent<RegisterComponent>().Id = "CameoHolder";
                holder.Activate();
                var sparkles = PoolManager.Pools[Pools.VFXSpecial];
                sparkles.Despawn(sparkles.Spawn(new GameObject(Props.Combo_Character_FX_Sparkle).AddComponent<ComboSparkleComponent>().transform));

                // The partner's face: pistols around a lone sword at the top right, across the edge from the
                // fighter's top-left sword.
                var face = grid.GridComponent.Faces[0];
                var partnerFace = grid.GridComponent.Faces[1];
                partnerFace.InitializeGrid(0, Enumerable.Range(0, 36).Select(i => i == 5 ? ETileTypeId.ATTACK_SWORD : ETileTypeId.ATTACK_PISTOL).ToList());
                partnerFace.CheckEdgeGroup(face);
                var linked = new[] { face.GetSlotAt(2, 0).Tile, face.GetSlotAt(1, 0).Tile, face.GetSlotAt(0, 0).Tile, partnerFace.GetSlotAt(5, 0).Tile };

                // Axe, sword, sword up to the edge: the link carries onto the partner's sword and the grid plays on alone.
                EConnectivityEvents.TileDragStarted(face.GetSlotAt(2, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(1, 0));
                EConnectivityEvents.TileDragUpdated(face.GetSlotAt(0, 0));
                EConnectivityEvents.DragStopped();
                var links = grid.GridComponent.ConnectivityController;
                Assert.True(links.InAutoCombo);

                // With no sword beside the entry the link ends there: the grid goes on to clear its four tiles.
                EngineLoop.RunUntil(() => !links.InAutoCombo, 60);
                Assert.Equal(GridState.Destruction, grid.GridState);
                Assert.False(links.InAutoCombo);
                Assert.All(linked, tile => Assert.True(tile.IsConsumed));
            }
        }
    }
}
