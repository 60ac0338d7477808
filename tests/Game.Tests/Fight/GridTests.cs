namespace Game.Tests.Fight
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Lorrorio.AssetBundles;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Fight;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    /// <summary>
    /// The grid of encounter_main_1, whose configuration forces the top row to sword, sword, axe,
    /// pistol, sword, pistol and the second row to pistols, on the player's turn.
    /// </summary>
    public class GridTests
    {
        private static GridManager StartTurn(GameRun run, out CharacterComponent fighter)
        {
            run.StartAsGuest();
            EngineLoop.Run(60);
            var encounter = ServiceLocator.Get<IDataService>().Encounters.First(e => e.Id == "encounter_main_1");
            encounter.Initialize();
            // The board prefab holds its Board, as the art does.
            ((GameObject)ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/Prefab_board", null)).AddComponent<Board>();
            var gameplay = new GameObject("GameplayManager").AddComponent<GameplayManager>();

            // The player's fighter as the stage would place it (the stage's own set-up needs the HUD prefabs).
            var crew = DataManager.Instance.CurrentPlayer.Crew;
            var character = new Character(DataManager.Instance.CharacterDatabase.GetCharacterById("char_captain"));
            crew.AddCharacterAndEquipment(character);
            crew.AddToActiveCrew(character);
            character.InitForCombat();
            fighter = new GameObject("Captain").AddComponent<CharacterComponent>();
            fighter.Character = character;
            var players = new EncounterPlayerManager(encounter);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            ((List<CharacterComponent>)typeof(EncounterPlayerManager).GetField("_playerCharacters", flags).GetValue(players)).Add(fighter);
            typeof(StageManager).GetField("_encounterPlayerManager", flags).SetValue(gameplay.StageManager, players);
            DataTracker.Instance.OnEncounterStarted(encounter);

            var grid = gameplay.GridManager;
            grid.Initialize(encounter);
            grid.OnLoadingCompleted();
            grid.SetPlayerCharacterTurn(fighter);
            EngineLoop.Run(30);
            return grid;
        }

        [Fact]
        public void LinksAreRefusedAcrossAGapOrAbilityAndThreeLinkedTilesBecomeTheFightersActionAndTheFaceRefills()
        {
            using (var run = new GameRun())
            {
                CharacterComponent fighter;
                var grid = StartTurn(run, out fighter);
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

                EngineLoop.Run(120);
                Assert.Equal(GridState.Disabled, grid.GridState);
                var slots = Enumerable.Range(0, 6).SelectMany(x => Enumerable.Range(0, 6).Select(y => face.GetSlotAt(x, y))).ToList();
                Assert.All(slots, slot => Assert.False(slot.IsEmpty));
                Assert.DoesNotContain(slots, slot => linked.Contains(slot.Tile));
            }
        }
    }
}
