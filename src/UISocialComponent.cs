/*
 * Runs the Facebook login and logout flow through the shared "Popup" UIPopup and also opens
 * achievements. After the LoadingCompleted boot event, it shows the login or logout button
 * depending on whether the current platform is Facebook. Login initializes Facebook if needed,
 * then MigrateToFacebook asks the authentication service whether a Facebook account exists. If one
 * exists, the player is offered a switch to it, which stores the platform preference and reloads
 * the title. If none exists, the current account is migrated. Popup button handlers are attached
 * just before a popup opens and detached in the handler or on destroy.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.Facebook;
using Lorrorio.GST;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using GalaSoft.MvvmLight.Messaging;

public class UISocialComponent : MonoBehaviour
{
    public GameObject FacebookLoginButton;
    public GameObject FacebookLogoutButton;

    private UIPopup _popup;
    private bool _facebookLoggedIn;
    private bool _triggeredByCode;

    private void Start()
    {
        // Registered in Start and unregistered as soon as LoadingCompleted arrives.
        Messenger.Default.Register<BootEvent>(this, OnBootComplete);
        _popup = RegisterComponent.GetComponent<UIPopup>("Popup");
    }

    private void OnDestroy()
    {
        Messenger.Default.Unregister(this);

        // Detaches every popup handler this component may still have attached; removing a handler
        // that is not attached has no effect.
        if (_popup != null)
        {
            _popup.LeftButtonClicked -= OnAcceptSwitchLogin;
            _popup.LeftButtonClicked -= OnAcceptFacebookLogout;
            _popup.CenterButtonClicked -= OnFacebookLoginClicked;
            _popup.CenterButtonClicked -= MigrateToFacebook;
        }
    }

    private void OnBootComplete(BootEvent bootEvent)
    {
        if (bootEvent.Type == BootEventType.LoadingCompleted)
        {
            // Only the LoadingCompleted boot event matters here. After it arrives, the component stops
            // listening so the buttons are set only once.
            Messenger.Default.Unregister(this);
            _facebookLoggedIn = DataManager.Instance.CurrentPlatform == Platform.Facebook;
            FacebookLoginButton.SetActive(!_facebookLoggedIn);
            FacebookLogoutButton.SetActive(_facebookLoggedIn);
        }
    }

    public void TriggerFacebookLoginClicked()
    {
        // The flag suppresses Settings tracking for calls made from the login popup, which tracks
        // its own location. It is cleared right after the call returns.
        _triggeredByCode = true;
        OnFacebookLoginClicked();
        _triggeredByCode = false;
    }

    public void OnFacebookLoginClicked()
    {
        if (!_triggeredByCode)
        {
            DataTracker.Instance.OnFacebookLoginTapped(Lorrorio.SabersEdge.Social.FacebookLocation.Settings);
        }

        // Detaches the retry handler first, so repeated retries do not stack the same handler.
        _popup.CenterButtonClicked -= OnFacebookLoginClicked;
        // The blocker stays on while Facebook initializes. DeactivateBlockerAfterDelay removes it
        // after 3 seconds if no callback has arrived, and the callback stops that task when it
        // comes first.
        _popup.SetBlockerEnabled(true);

        // When already logged in, a Yes/No confirmation is shown; Yes is the left button and
        // triggers the logout.
        if (_facebookLoggedIn)
        {
            _popup.LeftButtonClicked += OnAcceptFacebookLogout;
            _popup.Open(PopupMessage.FBLogoutTitle, PopupMessage.FBLogoutMessage, PopupMessage.ButtonYes, PopupMessage.ButtonNo); 
        }
        else
        {
            // Initialization is skipped when the Facebook SDK already reports a login.
            if (!FB.IsLoggedIn)
            {
                var deactivateBlockerTask = new Task(DeactivateBlockerAfterDelay());                
                FacebookFacade.Initialize(FBPermissions.none, (result, error) =>
                {
                    if (deactivateBlockerTask.Running)
                    {
                        deactivateBlockerTask.Stop();
                    }

                    _popup.SetBlockerEnabled(false);
                    if (result == ResultStatus.Success)
                    {
                        MigrateToFacebook();
                    } 
                    else 
                    {
                        if (!string.IsNullOrEmpty(error)) 
                        {
                            LogHelper.Log("FB Login Error: ", error);
                        }

                        // A user cancel is only logged. Any other failure offers a Retry button
                        // that re-enters OnFacebookLoginClicked.
                        if (result != ResultStatus.UserCancelled)
                        {
                            _popup.CenterButtonClicked += OnFacebookLoginClicked;
                            _popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry, true, false); 
                        }
                        else
                        {
                            LogHelper.Log("FB Login cancelled: ", error);
                        }
                    }
                }, true, true);
            }
            else
            {
                MigrateToFacebook(); 
            }
        }
    }

    private System.Collections.IEnumerator DeactivateBlockerAfterDelay()
    {
        yield return new WaitForSeconds(3f);

        _popup.SetBlockerEnabled(false);
    }

    public void MigrateToFacebook()
    {
        _popup.SetBlockerEnabled(false);
        // Detaches itself so a retry attached after a failed migration fires only once.
        _popup.CenterButtonClicked -= MigrateToFacebook;
        ServiceLocator.Get<IAuthenticationService>().FacebookAccountExists(hasFacebookAcount =>
            {
                // An existing Facebook account is not merged; the player is asked to switch to it
                // instead.
                if (hasFacebookAcount)
                {
                    _popup.LeftButtonClicked += OnAcceptSwitchLogin;
                    _popup.Open(PopupMessage.FBSwitchTitle, PopupMessage.FBSwitchMessage, PopupMessage.ButtonYes, PopupMessage.ButtonNo);
                }
                else
                {
                    ServiceLocator.Get<IAuthenticationService>().MigrateToFacebook(serviceResult =>
                        {
                            if (serviceResult != AuthenticationServiceResult.Success)
                            {
                                _popup.CenterButtonClicked += MigrateToFacebook;
                                _popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry, true, false);
                            }
                            else
                            {
                                // Only reached when logged out, so this sets the flag to true and
                                // swaps the visible buttons.
                                _facebookLoggedIn = !_facebookLoggedIn;
                                FacebookLoginButton.SetActive(!_facebookLoggedIn);
                                FacebookLogoutButton.SetActive(_facebookLoggedIn);

                                // Stores Facebook as the connection platform before DataManager is
                                // told about the migration.
                                PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Facebook.ToString());
                                DataManager.Instance.OnMigrationToFacebookSuccess();
                                _popup.Open(PopupMessage.ConnectedToFacebookTitle, PopupMessage.ConnectedToFacebookMessage, PopupMessage.ButtonOk, true, false);
                            }
                        });
                }
            });
    }

    private void OnAcceptSwitchLogin()
    {
        // Switching reloads the title screen with Facebook as the stored platform instead of
        // migrating the current account.
        _popup.LeftButtonClicked -= OnAcceptSwitchLogin;
        PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Facebook.ToString());
        TransitionManager.Instance.ReloadTitle();
    }

    private void OnAcceptFacebookLogout()
    {
        _popup.LeftButtonClicked -= OnAcceptFacebookLogout;
        // Logging out stores Local as the platform and reloads the title screen.
        PlayerPrefs.SetString(PlayerPrefKeys.CurrentConnectionPlatform, Platform.Local.ToString());
        TransitionManager.Instance.ReloadTitle();
    }

    public void OnAchievementsClicked()
    {
        // On Android builds for Google Play, achievements open only after Play Games
        // authentication; on every other platform they open directly.
        if(Application.platform == RuntimePlatform.Android && Lorrorio.Unity.BuildTools.BuildInfo.AppStoreId == Lorrorio.Unity.BuildTools.StoreId.GooglePlay)
        {
            if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
            {
                Social.ShowAchievementsUI();
            }
        }
        else
        {
            Social.ShowAchievementsUI();
        }
    }
}
