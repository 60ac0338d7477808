namespace Game.Tests.WorldMap
{
    using System.Collections.Generic;
    using System.Linq;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Store;
    using Lorrorio.SabersEdge.TimeLimitedEvents;
    using PathologicalGames;
    using UnityEngine;
    using Xunit;

    /// <summary>
    /// World map tests built from the scene's nodes, markers, pointers and banners, made by hand
    /// rather than loaded.
    /// </summary>
    public class WorldMapTests
    {
        /// <summary>The region's location nodes as the world map scene holds them, with the marker and pointer prefabs.</summary>
        internal static Dictionary<string, LocationNodeComponent> MakeNodes(IEnumerable<Location> locations)
        {
            Scene.Registered("QuestPointer_Root");
            var pointer = Scene.Make<UIQuestPointer>("Prefab_QuestPointer").Set("_pointerRoot", new GameObject("Root"));
            var pool = PoolManager.Pools[Pools.WorldUI];
            // Spawning then despawning hands the pointer prefab to the WorldUI pool and leaves one
            // inactive instance in it for the nodes to spawn.
            pool.Despawn(pool.Spawn(pointer.transform));

            var marker = Scene.Make<LocationMarkerComponent>("Prefab_Marker");
            marker.Fill("_iconSprite", "_titleLabel").Set("_mainQuestSpriteName", "Icon_Main").Set("_sideQuestSpriteName", "Icon_Side");
            var sparkwood = new GameObject("Prefab_Sparkwood");
            // The template stays inactive, so it never shows in the scene itself.
            sparkwood.SetActive(false);

            var nodes = new Dictionary<string, LocationNodeComponent>();
            foreach (var location in locations)
            {
                var node = Scene.Make<LocationNodeComponent>("Node_" + location.Name);
                // The node's id, the object name and the dictionary key all use the location's
                // name. A second location with the same name would replace the first in the
                // dictionary.
                node.LocationNodeId = location.Name;
                node.Set("_markerPrefab", marker.transform).Set("_sparkwoodPrefab", sparkwood.transform)
                    .Set("_sparkwoodAnchor", new GameObject("SparkwoodAnchor"));
                // Activated only after its prefabs and anchor are set, so the node starts with
                // them in place.
                nodes[location.Name] = node.Activate();
            }
            return nodes;
        }

        [Fact]
        public void RegionShowsItsMainQuestOnItsLocationAndTheNextEncounterFollowsProgression()
        {
            using (var run = new GameRun())
            {
                var player = Scene.EnterWorld(run);
                var locations = DataManager.Instance.LocationDatabase.LocationsForRegion(player.Progression.CurrentRegion).ToList();
                // Names are sorted so the check does not depend on the database's order.
                Assert.Equal(new[] { "Port Royal", "Smugglers Cove" }, locations.Select(l => l.Name).OrderBy(n => n));
                var nodes = MakeNodes(locations);

                var world = new GameObject("World").AddComponent<WorldDataComponent>();
                // One frame lets the world component start before the entities step fills it.
                EngineLoop.Run(1);
                var step = new Lorrorio.Core.Task(new InitializeWorldEntities().Run());
                // Forty frames are run rather than waiting on the step, since later asserts only
                // need its entities.
                EngineLoop.Run(40);

                // Side quests wait for their timed event; the main quest stands on its location with a pointer.
                var entity = Assert.Single(world.Entities, e => e.QuestNavigationInfo.Location.Region == player.Progression.CurrentRegion);
                Assert.Equal("questentity_main", entity.QuestNavigationInfo.Data.Id);
                var port = nodes["Port Royal"];
                var portMarker = port.Get<LocationMarkerComponent>("_marker");
                Assert.True(portMarker.gameObject.activeSelf);
                Assert.Equal("Icon_Main", portMarker.Get<UISprite>("_iconSprite").spriteName);
                Assert.True(port.Get<UIQuestPointer>("_questPointer").gameObject.activeSelf);
                Assert.False(nodes["Smugglers Cove"].Get<LocationMarkerComponent>("_marker").gameObject.activeSelf);

                var encounters = entity.QuestNavigationInfo.Quests[0].Encounters;
                Assert.Equal("encounter_main_1", DataManager.Instance.QuestDatabase.MainQuestEncounter.Id);
                // An encounter's State is worked out by Initialize, so it is re-run each time the
                // completions change.
                encounters.ForEach(e => e.Initialize());
                Assert.Equal(new[] { EncounterState.CurrentAvailable, EncounterState.Unavailable }, encounters.Select(e => e.State));

                // A completion of encounter_main_1 moves the main quest on to encounter_main_2.
                // That turns the first into CompletedReplayable and the second into
                // CurrentAvailable.
                player.EncounterCompletions["encounter_main_1"] = new EncounterCompletion { Rating = 3 };
                Assert.Equal("encounter_main_2", DataManager.Instance.QuestDatabase.MainQuestEncounter.Id);
                encounters.ForEach(e => e.Initialize());
                Assert.Equal(new[] { EncounterState.CompletedReplayable, EncounterState.CurrentAvailable }, encounters.Select(e => e.State));

                // The server runs the data's events: the side quest stands on its location, the banners show (rank 2).
                player.Progression.Rank = 2;
                IStoreEventDispatcher store = new StoreEventDispatcher();
                var banner = Scene.Make<UIWorldBannerComponent>("WorldBanner").Set("DefaultBannerPrefab", Scene.Make<UIWorldBannerAnnouncementComponent>("Prefab_Banner").gameObject);
                // The test listens on this same dispatcher instance, so the banner's store click
                // reaches it.
                banner.Activate().StoreEventDispatcher = store;
                new GameObject("TimeLimitedEvents").AddComponent<TimeLimitedEventController>().gameObject.AddComponent<TimeLimitedEventContext>();
                step = new Lorrorio.Core.Task(new RetreiveEventsBootStep().Run());
                Assert.True(EngineLoop.RunUntil(() => !step.Running, 600));

                Assert.Equal("questentity_side", Assert.Single(world.Entities, e => e.QuestNavigationInfo.Data.QuestType == QuestType.Side).QuestNavigationInfo.Data.Id);
                var coveMarker = nodes["Smugglers Cove"].Get<LocationMarkerComponent>("_marker");
                Assert.True(coveMarker.gameObject.activeSelf);
                Assert.Equal("Icon_Side", coveMarker.Get<UISprite>("_iconSprite").spriteName);

                // The first event's banner, a swipe back from the one shown first, opens the store when tapped.
                StoreLocation? opened = null;
                store.OnOpenStoreClicked.AddListener(location => opened = location);
                banner.OnSwiped(false);
                EngineLoop.Run(2);
                var shown = banner.Get<UIWorldBannerAnnouncementComponent>("_activeAnnouncement");
                Assert.Equal("event_doubloons", shown.EventDefinition.EventId);
                // Sent as a message, the way the UI delivers a tap.
                shown.gameObject.SendMessage("OnClick");
                Assert.Equal(StoreLocation.WorldBanner, opened);
            }
        }

        [Fact]
        public void SideQuestSharingTheMainQuestsLocationLeavesTheMainMarkerWhenItGoes()
        {
            using (var run = new GameRun())
            {
                var player = Scene.EnterWorld(run);
                var nodes = MakeNodes(DataManager.Instance.LocationDatabase.LocationsForRegion(player.Progression.CurrentRegion));
                var world = new GameObject("World").AddComponent<WorldDataComponent>();
                EngineLoop.Run(1);
                var step = new Lorrorio.Core.Task(new InitializeWorldEntities().Run());
                EngineLoop.Run(40);
                var main = Assert.Single(world.Entities, e => e.QuestNavigationInfo.Location.Name == "Port Royal");

                // A side quest placed on Port Royal is turned away by the main quest there, then taken off the map.
                var sideData = DataManager.Instance.QuestDatabase.QuestEntitiesData.First(q => q.Id == "questentity_side");
                // Taking the location from the existing main entity puts both quests on the same
                // node.
                var side = new WorldEntity(new QuestNavigationInfo(main.QuestNavigationInfo.Location, sideData), true);
                side.Unload();

                // Port Royal still shows the main quest's marker.
                var port = nodes["Port Royal"];
                var portMarker = port.Get<LocationMarkerComponent>("_marker");
                Assert.True(portMarker.gameObject.activeSelf);
                Assert.Equal("Icon_Main", portMarker.Get<UISprite>("_iconSprite").spriteName);
                // The node still refers to the main entity, not the side one that left.
                Assert.Same(main, port.Get<WorldEntity>("_entity"));
            }
        }
    }
}
