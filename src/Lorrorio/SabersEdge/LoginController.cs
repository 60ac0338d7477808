using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// The title screen's login. Logging in signs in to the server and keeps its answer (account,
    /// profile, inventory, time). LoadGame asks to go on into the game once the game data is there;
    /// whichever of the two comes last makes the player from the server's answer and loads the world
    /// map, so they may come in either order.
    /// </summary>
    public class LoginController : ILoginController
    {
        private LoginData _loginData;
        private PlayerItem _profile;
        private Platform _loginPlatform;
        private bool _loadGameRequested;
        private bool _gameLoading;

        void ILoginController.LoginAsGuest(Action<LoginResult> onComplete)
        {
            Authenticate(Platform.Local, loginData => OnAuthenticated(Platform.Local, loginData, onComplete));
        }

        /// <summary>
        /// Needs the player logged in to Facebook on the device; otherwise the login fails.
        /// </summary>
        void ILoginController.LoginWithFacebook(Action<LoginResult> onComplete)
        {
            Authenticate(Platform.Facebook, loginData => OnAuthenticated(Platform.Facebook, loginData, onComplete));
        }

        /// <summary>
        /// Resets the account on the server (refused by release builds), signing in first with the
        /// saved platform when no account is signed in. After a reset the opening story shows again
        /// and the title screen reloads, to log in to the reset account.
        /// </summary>
        void ILoginController.ResetAccount(Action<LoginResult> onComplete)
        {
            Action reset = () => ServiceLocator.Get<IAuthenticationService>().ResetAccount(result =>
            {
                if (result != AuthenticationServiceResult.Success)
                {
                    onComplete(LoginResult.Failure);
                    return;
                }

                PlayerPrefs.DeleteKey(PlayerPrefKeys.StoryPresented);
                PlayerPrefs.Save();

                _loginData = null;
                _profile = null;
                onComplete(LoginResult.Success);
                TransitionManager.Instance.ReloadTitle();
            });

            if (DataManager.Instance.Account != null)
            {
                reset();
                return;
            }

            Authenticate(SavedPlatform(), loginData =>
            {
                if (loginData.Result != AuthenticationServiceResult.Success)
                {
                    onComplete(LoginResult.Failure);
                    return;
                }

                DataManager.Instance.SetUserProfile(loginData.ServerAccount);
                reset();
            });
        }

        void ILoginController.LoadGame()
        {
            _loadGameRequested = true;
            TryLoadGame();
        }

        private static void Authenticate(Platform platform, Action<LoginData> onComplete)
        {
            IAuthenticationService authenticationService = ServiceLocator.Get<IAuthenticationService>();

            if (platform == Platform.Facebook)
            {
                if (!FB.IsLoggedIn)
                {
                    onComplete(new LoginData { Result = AuthenticationServiceResult.Failure });
                    return;
                }

                authenticationService.LoginWithFacebook(FB.UserId, FB.AccessToken, onComplete);
            }
            else
            {
                authenticationService.LoginAsGuest(onComplete);
            }
        }

        /// <summary>
        /// The platform the player last connected with (see LoginView), the guest one by default.
        /// </summary>
        private static Platform SavedPlatform()
        {
            string platformName = PlayerPrefs.GetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Local.ToString());
            return platformName == Platform.Facebook.ToString() ? Platform.Facebook : Platform.Local;
        }

        /// <summary>
        /// A profile that does not decode fails the login as a refused sign-in does.
        /// </summary>
        private void OnAuthenticated(Platform platform, LoginData loginData, Action<LoginResult> onComplete)
        {
            if (loginData.Result != AuthenticationServiceResult.Success)
            {
                onComplete(LoginResult.Failure);
                return;
            }

            PlayerItem profile = null;
            try
            {
                profile = Serializer.JsonDecode<PlayerItem>(loginData.ServerProfile.Properties);
            }
            catch (Exception)
            {
            }

            if (profile == null)
            {
                Debug.LogError("[LoginController] The player's profile could not be read.");
                onComplete(LoginResult.Failure);
                return;
            }

            DataManager.Instance.SetUserProfile(loginData.ServerAccount);
            TimeTracker.Instance.UpdateServerTime(loginData.ServerTimeISO);

            PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, platform.ToString());
            PlayerPrefs.Save();

            _loginData = loginData;
            _profile = profile;
            _loginPlatform = platform;

            Messenger.Default.Send(new LoginEvent(LoginEventType.LoginCompleted));
            onComplete(LoginResult.Success);

            TryLoadGame();
        }

        private void TryLoadGame()
        {
            if (!_loadGameRequested || _loginData == null || _gameLoading)
            {
                return;
            }

            _gameLoading = true;

            DataManager.Instance.SetPlayer(CreatePlayer(_loginData.ServerAccount, _profile));
            ServerData.Parse(_loginData.ServerItemInventory, _profile);

            // Analytics follow the signed-in user: a session of an earlier login ends here.
            DataTracker.Instance.ResetTracking();
            DataTracker.Instance.Initialize();
            DataTracker.Instance.OnPlayerLogin(_loginPlatform);
            DataTracker.Instance.OnSessionStarted(_loginData.ServerAccount.Is_new, LaunchMethod());

            LoadingScreenManager.Instance.ShowLoadingScreen();
            TransitionManager.Instance.LoadScene(Scene.WorldGameScene);
        }

        /// <summary>
        /// The player's state as the server keeps it. The crew, gear and XP packs come from the
        /// inventory afterwards (ServerData.Parse); the collections the server has none of start
        /// empty.
        /// </summary>
        private static Player CreatePlayer(ServerAccount account, PlayerItem profile)
        {
            Player player = new Player(account.Identifier);
            player.Inventory = new PlayerInventory(player, profile.InGameCurrency ?? new Currency());
            player.Crew = new PlayerCrew(player);
            player.Progression = new PlayerProgression(player, profile.Progression);
            player.Tracking = new PlayerTracking(player, profile.Tracking);

            player.LastDailyRewardIndex = profile.DailyRewardIndex;
            player.DailyRewardLastClaimed = profile.DailyRewardLastClaimed;
            player.EnergyLastUpdated = profile.EnergyLastUpdated;
            player.TimeZone = profile.TimeZone;
            player.DailyBountyCompletionTimestamps = profile.DailyBountyCompletionTimestamps ?? new Dictionary<string, double>();
            player.EncounterCompletions = profile.EncounterCompletions ?? new Dictionary<string, EncounterCompletion>();
            player.FreeLootProgress = profile.FreeLootProgress ?? new List<FreeLootProgress>();
            player.Subscriptions = profile.Subscriptions ?? new Dictionary<string, ActiveSubscriptionInfo>();

            return player;
        }

        /// <summary>
        /// A launch that asked, through the Android widget, for a screen or the next quest (kept on
        /// the TransitionManager until the world opens) came from the widget.
        /// </summary>
        private static AppLaunchMethod LaunchMethod()
        {
            if (!string.IsNullOrEmpty(TransitionManager.Instance.UIToOpen) || TransitionManager.Instance.GoToNextQuest)
            {
                return AppLaunchMethod.Widget;
            }
            return AppLaunchMethod.Icon;
        }
    }
}
