namespace Game.Tests.Boot
{
    using System.Collections.Generic;
    using System.Linq;
    using Lorrorio.Boot;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void StartBootsThenAGuestLogsIn()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();

                Assert.NotNull(DataManager.Instance.CharacterDatabase.GetCharacterById("char_captain"));
                // The client holds the same account token the server's state issued.
                Assert.Equal(run.Server.State.Account.Token, DataManager.Instance.Account.Token);
                Assert.NotNull(player);
                // The server wallet's doubloons arrive in the player's inventory currency.
                Assert.Equal(run.Server.State.Wallet.Doubloons, player.Inventory.Currency.Doubloons);
            }
        }

        [Fact]
        public void ANewPlayerReachesTheWorldWithMusicAndSoundEffectsOn()
        {
            using (var run = new GameRun())
            {
                // The audio scene's Master Audio, which stays through the scene loads.
                var audio = new GameObject("MasterAudio");
                audio.AddComponent<MasterAudio>();
                audio.AddComponent<RegisterComponent>().Id = "MasterAudio";
                Object.DontDestroyOnLoad(audio);
                run.StartInWorld();

                // The world scene's boot.
                Assert.True(run.Boot(procedure: BootComponent.BootProcedures.WorldOverview));

                // With both flags false, a new player's defaults leave music and sound effects on.
                Assert.False(MasterAudio.PlaylistsMuted);
                Assert.False(MasterAudio.MixerMuted);
            }
        }

        [Fact]
        public void ASavedPromotionThatNoLongerExistsIsDroppedWhenTheWorldBoots()
        {
            using (var run = new GameRun())
            {
                // The player's saved tracking names a promotion the game data no longer has.
                var gone = new PromotionTracking { PromotiondDataId = "promo_withdrawn", StartingTime = 0, Displayed = true };
                // The callback edits the server's saved state before the player loads, so the
                // withdrawn promotion arrives in the profile.
                run.StartInWorld(state => state.Tracking = new PlayerTrackingItem { TrackedPromotions = new List<PromotionTracking> { gone } });
                // Seeing it here first makes the later DoesNotContain show that the world boot
                // removed it.
                Assert.Contains(DataManager.Instance.CurrentPlayer.Tracking.Item.TrackedPromotions, p => p.PromotiondDataId == "promo_withdrawn");

                // The world scene's promotion popup, which the promotions are loaded with.
                var promotionPopup = new GameObject("PopupPromotion");
                promotionPopup.AddComponent<UIPopupPromotion>();
                promotionPopup.AddComponent<RegisterComponent>().Id = "PopupPromotion";

                // The world scene's boot loads the promotions: no offer comes of the missing one, and it is no longer kept.
                Assert.True(run.Boot(procedure: BootComponent.BootProcedures.WorldOverview));
                Assert.Empty(SingletonBehaviour<PromotionManager>.Instance.Promotions);
                Assert.DoesNotContain(DataManager.Instance.CurrentPlayer.Tracking.Item.TrackedPromotions, p => p.PromotiondDataId == "promo_withdrawn");
            }
        }

        [Fact]
        public void WhatAGuestWonAndSavedIsThereAfterANewSignIn()
        {
            using (var run = new GameRun())
            {
                var player = run.StartAsGuest();
                var encounter = DataManager.Instance.QuestDatabase.MainQuestEncounter;
                Assert.Equal("encounter_main_1", encounter.Id);
                Assert.NotEmpty(player.Crew.ActiveCharacters);
                // The results stay null until each service calls back, so HasValue marks the
                // callback.
                EncounterServiceResult? started = null, ended = null;
                ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, player.Crew.ActiveCharacters, r => started = r);
                Assert.True(EngineLoop.RunUntil(() => started.HasValue, 600));
                Assert.Equal(EncounterServiceResult.Success, started);
                // The 3 passed here comes back as the encounter's rating after the new sign-in.
                ServiceLocator.Get<IEncounterService>().EndEncounter(null, 3, (r, e) => ended = r);
                Assert.True(EngineLoop.RunUntil(() => ended.HasValue, 600));
                Assert.Equal("encounter_main_2", DataManager.Instance.QuestDatabase.MainQuestEncounter.Id);

                player.Tracking.MusicActivated = false;
                player.Progression.TutorialsCompleted.Add(1);
                ServiceLocator.Get<ISaveGameService>().SavePlayer();
                // The server's request log shows the save reached it; the wait is for the second
                // PUT to the player path.
                Assert.True(EngineLoop.RunUntil(() => run.Server.RequestLog.Count(l => l.StartsWith("PUT /player/")) == 2, 600));

                // Energy comes back a point each 300 s from its last change, as the server's timer gives it.
                double spent = run.Server.State.EnergyLastUpdated;
                int energy = run.Server.State.Wallet.Energy;
                // The clock reads 650 s after the last energy change. At 300 s a point that gives
                // 2 points for 600 s, so energy rises by 2 and the last-updated time moves by
                // 600000 ms, leaving 50 s toward the next point.
                run.Server.Clock.Source = () => Lorrorio.GameServer.ServerClock.FromMilliseconds(spent).AddSeconds(650);
                run.LoginAsGuest().LoadGame();
                var again = DataManager.Instance.CurrentPlayer;
                // A different object shows the load built the player anew instead of keeping the
                // old one.
                Assert.NotSame(player, again);
                Assert.Equal((energy + 2, spent + 600000), (again.Inventory.Currency.Energy, again.EnergyLastUpdated));
                Assert.False(again.Tracking.MusicActivated);
                Assert.Contains(1, again.Progression.TutorialsCompleted);
                Assert.Equal(3, again.Progression.GetRating(encounter));
                Assert.Equal("encounter_main_2", DataManager.Instance.QuestDatabase.MainQuestEncounter.Id);
            }
        }

        [Fact]
        public void AnAccountResetThatFailsHidesTheLoadingAndOffersARetry()
        {
            using (var run = new GameRun())
            {
                Assert.True(run.Boot());
                // The player last connected with Facebook and is no longer logged in to it on the device.
                PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, "Facebook");
                var popup = GameRun.MakePopup();
                var title = new GameObject("Login");
                // Unity does not call Awake on a component of an inactive object until it is
                // activated, so the view's fields are set before its start-up code runs.
                title.SetActive(false);
                var view = title.AddComponent<LoginView>();
                view.LoadingRoot = new GameObject("Loading");
                view.LoadingLabel = new GameObject("LoadingLabel").AddComponent<UILocalize>();
                view.DebugGO = new GameObject("Debug");
                title.SetActive(true);

                view.OnFacebookResetClicked();
                // The frames let the failed reset reach the popup and the loading view.
                EngineLoop.Run(3);

                Assert.True(popup.gameObject.activeSelf);
                Assert.Equal(PopupMessage.LoginFailedMessage, popup.MessageLabel.key);
                Assert.False(view.LoadingRoot.activeSelf);
            }
        }

        [Fact]
        public void RequiredUpdateStopsBootAtTheVersionCheck()
        {
            using (var run = new GameRun())
            {
                // Every version and platform pair calls for the update.
                run.Server.Settings.MandatoryUpdate = (version, platform) => true;
                var popup = GameRun.MakePopup();
                int stepsDone = 0;
                System.Action counter = () => stepsDone++;
                // Each completed step adds one, so the count is the index of the step the boot
                // stopped at. For example, two completed steps point at steps[2], the third.
                BootProcedureBase.StepCompleted += counter;
                try
                {
                    Assert.False(run.Boot(600));
                }
                finally
                {
                    // The event is static and outlives the test, so the handler is removed even if
                    // the boot assert fails.
                    BootProcedureBase.StepCompleted -= counter;
                }

                var steps = new DefaultBootProcedure().Steps;
                Assert.IsType<CheckUpdateVersion>(steps[stepsDone]);
                Assert.True(popup.gameObject.activeSelf);
                Assert.Equal(PopupMessage.MandatoryUpdateMessage, popup.MessageLabel.key);
                // A null character database shows the boot stopped before the game data loaded.
                Assert.Null(DataManager.Instance.CharacterDatabase);
            }
        }
    }
}
