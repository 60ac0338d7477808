namespace Game.Tests.WorldMap
{
    using System.Collections.Generic;
    using System.Linq;
    using Lorrorio.SabersEdge.WorldMap;
    using UnityEngine;
    using Xunit;

    public class PrefightTests
    {
        private static UICharacterCardComponent Card(string name, Transform parent = null)
        {
            return Scene.Make<UICharacterCardComponent>(name, parent).Fill("_levelLabel", "_powerLabel", "_portraitTexture", "_frameSprite",
                "_backgroundSprite", "_factionFlagSprite", "_characterTooltipable");
        }

        private static UIPrefightTeamComponent Team(UICharacterCardComponent card)
        {
            var team = Scene.Make<UIPrefightTeamComponent>("Team").Fill("_teamNameLabel");
            // Three slots, each building its card from the same prefab.
            team.Set("_characterCardSlots", Enumerable.Range(0, 3).Select(i => Scene.Make<UIPrefightCharacterCardSlotComponent>("Slot", team.transform)
                .Fill("_characterCardAnchor", "_emptyCardSprite").Set("_characterCardPrefab", card).Activate()).ToList());
            return team.Activate();
        }

        /// <summary>The world map's prefight panel and the controller routing fight clicks to it, as the scene holds them.</summary>
        private static UIPrefightScreenComponent MakePrefight(IWorldMapEventDispatcher dispatcher)
        {
            // These objects are looked up by registered id when the panel opens, so they only need
            // to exist.
            foreach (var id in new[] { "QuestPointer_Root", "Region", "WorldBanner" }) Scene.Registered(id);
            var bar = Scene.Registered("CurrencyBar").AddComponent<UICurrencyDisplayComponent>().Fill("_factionButton", "_energyLabel", "_stonesLabel", "_doubloonsLabel");
            // The value tweeners write into labels of their own, which must be filled too.
            foreach (var f in new[] { "_stonesLabel", "_doubloonsLabel" }) bar.Get<Lorrorio.SabersEdge.UILabelValueTweener>(f).Fill("_label");
            Scene.Registered("PreFight3D").AddComponent<UIPrefightGroundComponent>().Fill("_root");
            Scene.Registered("GearTooltip").AddComponent<UIGearCardTooltipComponent>().Fill("GearTooltipGroup");

            var card = Card("Prefab_CharacterCard");
            var rating = Scene.Make<UIPrefightRatingComponent>("Rating").Set("_filledSpriteName", "On").Set("_emptySpriteName", "Off");
            rating.Set("_ratingSprites", Enumerable.Range(0, 3).Select(i => new GameObject("Star").AddComponent<UISprite>()).ToArray());
            var item = Scene.Make<UIPrefightCharacterListItemComponent>("Prefab_ListItem");
            item.Set("_characterCard", Card("Card", item.transform));
            var scroll = new GameObject("Scroll").AddComponent<UIScrollView>();
            scroll.gameObject.AddComponent<UIPanel>();
            var list = Scene.Make<UIPrefightCharacterListComponent>("List").Fill("_grid").Set("_scrollView", scroll).Set("_listItemPrefab", item);
            var waiting = Scene.Make<UIWaitingResponseComponent>("Waiting").Fill("_waitingResponsePrefab").Activate();
            var blocker = Scene.Make<UIPanel>("Blocker").gameObject.AddComponent<UIFullScreenInputComponent>();

            var screen = Scene.Make<UIPrefightScreenComponent>("Prefab_PreFightPanel")
                .Fill("_root", "_crewDetails", "_fightButton", "_fightGlow", "_energyCostLabel", "_tipLabel")
                .Set("_blocker", blocker.Activate()).Set("_encounterRating", rating.Activate()).Set("_characterList", list.Activate())
                .Set("_playerTeam", Team(card)).Set("_enemyTeam", Team(card)).Set("_uiWaitingResponseComponent", waiting);
            screen.Get<UIPrefightCrewDetailsComponent>("_crewDetails").Fill("_root", "_playerCountLabel", "_playerPowerLabel", "_enemyCountLabel", "_enemyPowerLabel");
            // Whether the fight button can be pressed is read from its collider, so the button
            // needs one.
            screen.Get<UIButton>("_fightButton").gameObject.AddComponent<BoxCollider>();
            screen.gameObject.AddComponent<RegisterComponent>().Id = "Prefab_PreFightPanel";
            // The panel and the controller share one dispatcher, so a fight click on the map
            // reaches this panel.
            screen.Activate().WorldMapEventDispatcher = dispatcher;
            ((IWorldMapController)new GameObject("WorldMapController").AddComponent<WorldMapController>()).WorldMapEventDispatcher = dispatcher;
            // Two frames let the newly activated components run their start-up before the test
            // uses them.
            EngineLoop.Run(2);
            return screen;
        }

        [Fact]
        public void FightSendsTheChosenEncounterAndCrewOnToTheMainGame()
        {
            using (var run = new GameRun())
            {
                // Three starting characters fill all three team slots.
                run.Server.Settings.StartingCharacterIds.AddRange(new[] { "char_captain", "char_gunner", "char_brute" });
                var player = Scene.EnterWorld(run);
                IWorldMapEventDispatcher dispatcher = new WorldMapEventDispatcher();
                var screen = MakePrefight(dispatcher);
                var encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
                dispatcher.OnEncounterFightClicked.Invoke(encounter);
                EngineLoop.Run(2);
                var crew = player.Crew.ActiveCharacters.Select(c => c.Id).ToList();
                // The energy is read after the prefight opens and before the fight starts, so the
                // only change measured is the fight's cost.
                int energy = run.Server.State.Wallet.Energy;

                screen.OnFightClicked();
                // Loading the main game scene can take many frames, hence the 900-frame limit.
                Assert.True(EngineLoop.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == global::Scene.MainGameScene, 900));

                Assert.Same(encounter, TransitionManager.Instance.Encounter);
                Assert.Equal(crew, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Select(c => c.Id));
                // The encounter's energy cost is charged once on the server.
                Assert.Equal(energy - encounter.EnergyCost, run.Server.State.Wallet.Energy);
            }
        }

        [Fact]
        public void ChosenQuestOpensThePrefightWithTheStrongestCrewRatedAndAnEmptyCrewCannotFight()
        {
            using (var run = new GameRun())
            {
                run.Server.Settings.StartingCharacterIds.AddRange(new[] { "char_captain", "char_gunner", "char_brute" });
                var player = Scene.EnterWorld(run);
                IWorldMapEventDispatcher dispatcher = new WorldMapEventDispatcher();
                var screen = MakePrefight(dispatcher);

                dispatcher.OnEncounterFightClicked.Invoke(DataManager.Instance.QuestDatabase.MainQuestEncounter);
                EngineLoop.Run(2);

                Assert.True(screen.Get<GameObject>("_root").activeSelf);
                Assert.Equal("5", screen.Get<UILabel>("_energyCostLabel").text);
                var slots = screen.Get<UIPrefightTeamComponent>("_playerTeam").Get<List<UIPrefightCharacterCardSlotComponent>>("_characterCardSlots");
                var strongest = player.Crew.InCrewCharacters.OrderByDescending(c => c.TotalPOW).Select(c => c.Id).ToList();
                Assert.Equal(strongest, slots.Select(s => s.Character.Id));
                Assert.Equal(strongest, player.Crew.ActiveCharacters.Select(c => c.Id));
                var stars = screen.Get<UIPrefightRatingComponent>("_encounterRating").Get<UISprite[]>("_ratingSprites");
                // The first entry is the rating with the full crew.
                var lit = new List<int> { stars.Count(x => x.spriteName == "On") };
                var fight = screen.Get<UIButton>("_fightButton");
                Assert.True(fight.collider.enabled);

                // Each tap on a team card takes that character, and only it, out of the crew; the rating rises as the crew weakens.
                while (slots[0].Character != null)
                {
                    var rest = player.Crew.ActiveCharacters.Where(c => c != slots[0].Character).ToList();
                    slots[0].Get<UICharacterCardComponent>("_characterCard").gameObject.SendMessage("OnClick");
                    Assert.Equal(rest, player.Crew.ActiveCharacters);
                    lit.Add(stars.Count(x => x.spriteName == "On"));
                }
                // Stars lit: 1 with three characters, 1 with two, 2 with one, 3 with none.
                Assert.Equal(new[] { 1, 1, 2, 3 }, lit);
                Assert.Empty(player.Crew.ActiveCharacters);
                Assert.False(fight.collider.enabled);
                // An empty crew also greys out the fight button.
                Assert.Equal("Tex_Button_Grey_GoldContour", fight.normalSprite);

                // A tap on a card of the list puts that character back.
                var item = screen.Get<UIPrefightCharacterListComponent>("_characterList")
                    .Get<List<UIPrefightCharacterListItemComponent>>("_listItems").First(i => i.Character != null);
                item.Get<UICharacterCardComponent>("_characterCard").gameObject.SendMessage("OnClick");
                // The tap puts back exactly that character and no other.
                Assert.Equal(new[] { item.Character }, player.Crew.ActiveCharacters);
                Assert.True(fight.collider.enabled);
            }
        }

        [Fact]
        public void TheBackKeyClosesThePopupOverThePrefightThenThePrefight()
        {
            using (var run = new GameRun())
            {
                run.Server.Settings.StartingCharacterIds.Add("char_captain");
                Scene.EnterWorld(run);
                IWorldMapEventDispatcher dispatcher = new WorldMapEventDispatcher();
                var screen = MakePrefight(dispatcher);
                var popup = GameRun.MakePopup().Activate();
                dispatcher.OnEncounterFightClicked.Invoke(DataManager.Instance.QuestDatabase.MainQuestEncounter);
                EngineLoop.Run(2);
                // The popup opens after the prefight, so it sits on top of it.
                popup.Open("popup_title", "popup_message", "btn_ok");

                // The first escape closes only the popup and leaves the prefight open.
                Input.PressKey(KeyCode.Escape);
                EngineLoop.Run(2);
                Assert.False(popup.gameObject.activeSelf);
                Assert.True(screen.Get<GameObject>("_root").activeSelf);
                // The second escape then closes the prefight within a single frame.
                Input.PressKey(KeyCode.Escape);
                EngineLoop.Step();
                Assert.False(screen.Get<GameObject>("_root").activeSelf);
            }
        }
    }
}
