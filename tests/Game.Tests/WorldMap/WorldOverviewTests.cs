namespace Game.Tests.WorldMap
{
    using System.Collections.Generic;
    using Lorrorio.AssetBundles;
    using Lorrorio.Boot;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using Lorrorio.SabersEdge.WorldMap;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using Xunit;

    public class WorldOverviewTests
    {
        /// <summary>The encounter won as the fight's end wins it: its unlocks, then its end on the server.</summary>
        private static void Win(string id)
        {
            var encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
            Assert.Equal(id, encounter.Id);
            DataManager.Instance.QuestDatabase.DefeatEncounter(new EncounterCompletedResult { Encounter = encounter, Victory = GameResult.Victory, Rating = 3 });
            EncounterServiceResult? started = null, ended = null;
            // The server's start must finish before its end is sent.
            ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, r => started = r);
            Assert.True(EngineLoop.RunUntil(() => started.HasValue, 600));
            ServiceLocator.Get<IEncounterService>().EndEncounter(null, 3, (r, e) => ended = r);
            // Only Success ends the wait, so any other result runs to the limit and fails.
            Assert.True(EngineLoop.RunUntil(() => ended == EncounterServiceResult.Success, 600));
        }

        /// <summary>
        /// The world scene's overview panel with its carousel, the menu button that opens it and the controller routing
        /// that click, as the scene holds them; each region's overview prefab holds its island and animator. The
        /// world's entities are built and the overview initialized, as the world scene's boot does.
        /// </summary>
        private static UIWorldOverviewMenuComponent MakeOverview(out GameObject button)
        {
            // The components go on every region's prefab before the carousel and boot run.
            // Island() then finds an Animator and an overview component on each island.
            foreach (var region in DataManager.Instance.RegionDatabase.Regions)
            {
                var prefab = (GameObject)ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, region.WorldOverviewPrefab);
                prefab.AddComponent<Animator>();
                prefab.AddComponent<UIRegionOverviewComponent>();
            }
            // One dispatcher is shared by the menu, map buttons, controller and listener. A click
            // on the world button reaches the menu only through that shared path.
            IWorldMapEventDispatcher dispatcher = new WorldMapEventDispatcher();
            var carousel = Scene.Make<UIWorldCarouselComponent>("WorldOverviewCarousel").Fill("_carouselRoot", "_activeRegionBoat");
            // Island() finds the carousel by this id.
            carousel.gameObject.AddComponent<RegisterComponent>().Id = "WorldOverviewCarousel";
            var menu = Scene.Make<UIWorldOverviewMenuComponent>("WorldOverviewMenu").Fill("_root", "_titleLabel", "_encountersRoot", "_mainQuestMarker",
                "_sideQuestMarker", "_bothQuestMarker", "_noQuestMarker", "_lockedRoot", "_leftArrowGo", "_rightArrowGo", "_fullScreenInput");
            // The tests read the title's text from this label.
            menu.Get<UILocalize>("_titleLabel").gameObject.AddComponent<UILabel>();
            menu.gameObject.AddComponent<BoxCollider>();
            menu.gameObject.AddComponent<RegisterComponent>().Id = "WorldOverviewMenu";
            carousel.Activate();
            menu.Activate().WorldMapEventDispatcher = dispatcher;

            var buttons = Scene.Make<UIMainMenuComponent>("UI_MapButtons").Fill("_buttonsRoot");
            button = Scene.Make<UIMainMenuButtonComponent>("Button_World", buttons.Get<GameObject>("_buttonsRoot").transform)
                .Set("_menuType", MenuType.WorldOverview).Fill("_button").Activate().gameObject;
            buttons.Activate().WorldMapEventDispatcher = dispatcher;
            ((IWorldMapController)new GameObject("WorldMapController").AddComponent<WorldMapController>()).WorldMapEventDispatcher = dispatcher;

            var listener = Scene.Make<UIWorldMapEventListener>("UIWorldMapEventListener").Fill("_characterUnlockPopup");
            listener.Get<UICharacterUnlockComponent>("_characterUnlockPopup").Fill("PortraitSprite", "NameLabel", "DescLabel");
            listener.gameObject.AddComponent<RegisterComponent>().Id = "UIWorldMapEventListener";
            listener.Activate().WorldMapEventDispatcher = dispatcher;
            new GameObject("WorldData").AddComponent<WorldDataComponent>();
            // Two frames let the components start before the boot steps run.
            EngineLoop.Run(2);
            // Entities are built before the overview boot, which runs after it.
            new Lorrorio.Core.Task(new InitializeWorldEntities().Run());
            new Lorrorio.Core.Task(new WorldOverviewMenuBootStep().Run());
            EngineLoop.Run(2);
            return menu;
        }

        private static GameObject Island(RegionType region)
        {
            var islands = RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel").Get<List<UIRegionOverviewComponent>>("_regionIslands");
            // Islands are taken to be in the region database's order; a region missing from it
            // gives index -1 and throws.
            return islands[DataManager.Instance.RegionDatabase.Regions.FindIndex(r => r.Type == region)].gameObject;
        }

        [Fact]
        public void WinningTheFirstQuestUnlocksTheDesertWhichTheOverviewShowsAndTravelsTo()
        {
            using (var run = new GameRun())
            {
                var player = Scene.EnterWorld(run);
                Win("encounter_main_1");
                Win("encounter_main_2");
                // After both wins, both regions are still waiting to be shown.
                Assert.Equal(new[] { RegionType.Caribbean, RegionType.Desert }, player.Progression.UnlockedRegionsToShow);
                player.Progression.Rank = 3;
                player.Progression.TutorialsCompleted.Add(9);
                GameObject button;
                var menu = MakeOverview(out button);

                // The map's button opens the overview on the first unlock to show, the Caribbean's, won first.
                button.SendMessage("OnClick");
                EngineLoop.Run(2);
                Assert.True(menu.IsActive);
                Assert.True(Island(RegionType.Caribbean).GetComponent<Animator>().GetBool("unlock"));
                // The added Animator has no controller, so nothing plays; the animation's end is
                // signalled by hand.
                Island(RegionType.Caribbean).SendMessage("OnUnlockAnimationEnded");

                // The Desert comes next; its unlock plays while input is blocked.
                menu.OnRightArrowClicked();
                EngineLoop.Run(2);
                Assert.Equal("Desert", menu.Get<UILocalize>("_titleLabel").GetComponent<UILabel>().text);
                Assert.True(menu.Get<GameObject>("_mainQuestMarker").activeSelf);
                Assert.True(Island(RegionType.Desert).GetComponent<Animator>().GetBool("unlock"));
                // Showing the Desert empties the list of unlocks still to show.
                Assert.Empty(player.Progression.UnlockedRegionsToShow);
                Assert.True(menu.Get<GameObject>("_fullScreenInput").activeSelf);
                // Escape comes while the full-screen input is up, and the menu must stay open.
                Input.PressKey(KeyCode.Escape);
                EngineLoop.Run(2);
                Assert.True(menu.IsActive);
                Island(RegionType.Desert).SendMessage("OnUnlockAnimationEnded");
                Assert.False(menu.Get<GameObject>("_fullScreenInput").activeSelf);

                // A tap travels: the Desert is the current region, its music plays, the world loader's boot loads it.
                menu.gameObject.SendMessage("OnClick");
                Assert.False(menu.IsActive);
                Assert.Equal(RegionType.Desert, player.Progression.CurrentRegion);
                Assert.Equal("Music_Desert", PlaylistController.InstanceByName("PlaylistController_Music").Get<MasterAudio.Playlist>("_playlist").playlistName);
                Assert.True(EngineLoop.RunUntil(() => SceneManager.GetSceneByName(global::Scene.WorldLoaderScene).isLoaded, 600));
                var oasis = Assert.Single(DataManager.Instance.LocationDatabase.LocationsForRegion(RegionType.Desert));
                Dictionary<string, LocationNodeComponent> nodes = null;
                // The region scene loads during the boot. Nodes are made as it loads, so the boot
                // places the Desert's quest on them.
                System.Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> regionScene = (scene, mode) =>
                {
                    if (scene.name == "Prefab_Region_Desert") nodes = WorldMapTests.MakeNodes(new[] { oasis });
                };
                SceneManager.sceneLoaded += regionScene;
                try
                {
                    Assert.True(run.Boot(procedure: BootComponent.BootProcedures.WorldLoader));
                }
                finally
                {
                    // Removed in finally, so a failed boot leaves no handler to fire in later
                    // tests.
                    SceneManager.sceneLoaded -= regionScene;
                }
                // The travel counts only once the server's state also holds the Desert.
                Assert.True(EngineLoop.RunUntil(() => run.Server.State.Progression.CurrentRegion == RegionType.Desert, 600));

                // The Desert's location holds the main quest's marker.
                var marker = nodes[oasis.Name].Get<LocationMarkerComponent>("_marker");
                Assert.True(marker.gameObject.activeSelf);
                Assert.Equal("Icon_Main", marker.Get<UISprite>("_iconSprite").spriteName);
                Assert.Equal("questentity_main_desert", marker.Get<WorldEntity>("_entity").QuestNavigationInfo.Data.Id);
            }
        }

        [Fact]
        public void BeforeTheWinTheDesertIsUnchartedAndATapOnItDoesNotTravel()
        {
            using (var run = new GameRun())
            {
                var player = Scene.EnterWorld(run);
                Win("encounter_main_1");
                player.Progression.Rank = 3;
                GameObject button;
                var menu = MakeOverview(out button);
                var title = menu.Get<UILocalize>("_titleLabel");
                button.SendMessage("OnClick");
                EngineLoop.Run(2);

                // The player's own region, which the first win unlocks, plays its unlock and is charted.
                Assert.Equal("REGION_Caribbean_Name", title.key);
                Assert.False(menu.Get<GameObject>("_lockedRoot").activeSelf);
                Island(RegionType.Caribbean).SendMessage("OnUnlockAnimationEnded");

                // A drag to the right brings the Desert in, uncharted.
                menu.gameObject.SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
                // A drag of 0.3 of the screen's width, to the right, moves the carousel on by one
                // region.
                menu.gameObject.SendMessage("OnDrag", new Vector2(Screen.width * 0.3f, 0f), SendMessageOptions.RequireReceiver);
                EngineLoop.Step();
                menu.gameObject.SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
                EngineLoop.Step();
                Assert.Equal("Uncharted", title.GetComponent<UILabel>().text);
                Assert.True(menu.Get<GameObject>("_lockedRoot").activeSelf);
                Assert.False(menu.Get<GameObject>("_encountersRoot").activeSelf);

                // A tap on an uncharted region neither closes the menu, nor changes the region,
                // nor loads the world loader.
                menu.gameObject.SendMessage("OnClick");
                EngineLoop.Run(5);
                Assert.True(menu.IsActive);
                Assert.Equal(RegionType.Caribbean, player.Progression.CurrentRegion);
                Assert.False(SceneManager.GetSceneByName(global::Scene.WorldLoaderScene).isLoaded);

                // The arrow goes on round to the Caribbean.
                menu.OnRightArrowClicked();
                Assert.Equal("REGION_Caribbean_Name", title.key);
            }
        }
    }
}
