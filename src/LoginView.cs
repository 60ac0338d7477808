/*
 * Login screen controller: once configuration has booted it starts loading the game, then logs in
 * as a guest or with Facebook through an ILoginController. A missing network or a failed result
 * opens a shared popup whose button retries the login one frame later. An account reset shows a
 * loading overlay guarded by a 60-second timeout coroutine, which the reset callback stops.
 */
using Lorrorio.Core;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System;
using System.Collections;
using UnityEngine;

public class LoginView : MonoBehaviour
{
    #region Properties

    public GameObject LoadingRoot;
    public UILocalize LoadingLabel;
    public GameObject DebugGO;

    private Task _loading;
    /// <summary>
    /// Upper bound for a reset; after 60 seconds of wall-clock time Loading() hides the overlay and
    /// reports a connection error.
    /// </summary>
    private readonly TimeSpan kMaxProcessTimeout = new TimeSpan(0, 0, 60);
    private ILoginController _loginController = new LoginController();

    #endregion

    void Awake()
    {
        DebugGO.SetActive(false);
        LoadingRoot.SetActive(false);

        Messenger.Default.Register<BootEvent>(this, OnBootComplete);
    }

    public void Login()
    {
        var platform = Platform.Local;

        // Only a stored value exactly equal to the Facebook enum name selects Facebook; a missing
        // key or any other name keeps Local.
        if(PlayerPrefs.HasKey(PlayerPrefKeys.CurrentConnectionPlatform))
        {
            var platformName = PlayerPrefs.GetString(PlayerPrefKeys.CurrentConnectionPlatform);
            
            if(platformName == Enum.GetName(typeof(Platform), Platform.Facebook))
            {
                platform = Platform.Facebook;
            }
        }
        
        Login(platform);
    }

    private void Login(Platform platform)
    {
        if (!IsNetworkAvailable())
        {
            OpenNetworkErrorPopup();
            return;
        }

        Action<LoginResult> _action = delegate(LoginResult result)
        {
            switch(result)
            {
                // Success needs no handling here; any other result opens the retry popup.
                case LoginResult.Success:   
                    break;

                default:
                    OpenConnectionErrorPopup();
                    break;
            }
        };

        switch (platform)
        {
            case Platform.Local:
                _loginController.LoginAsGuest(_action);
                break;

            case Platform.Facebook:
                _loginController.LoginWithFacebook(_action);
                break;

            default:
                break;
        }
    }

    public void OnLocalLoginClicked()
    {
        Login(Platform.Local);
    }

    public void OnFacebookLoginClicked()
    {
        Login(Platform.Facebook);
    }

    public void OnLocalResetClicked()
    {
        Reset();
    }

    public void OnFacebookResetClicked()
    {
        Reset();
    }

    private void Reset()
    {
        // The overlay and timeout start before the network check, so the offline branch must hide
        // them again.
        ShowLoading("UI_Login_Resetting");
        _loading = new Task(Loading());

        if (!IsNetworkAvailable())
        {
            HideLoading();
            OpenNetworkErrorPopup();
            return;
        }

        Action<LoginResult> _action = delegate(LoginResult result)
        {
            HideLoading();
            if (result != LoginResult.Success)
            {
                OpenConnectionErrorPopup();
            }
        };

        _loginController.ResetAccount(_action);
    }

    private void ShowLoading(string key)
    {
        LoadingLabel.key = key;
        LoadingLabel.Localize();
        LoadingRoot.SetActive(true);
    }

    IEnumerator Loading()
    {
        var startTime = DateTime.Now;
        var currentTime = DateTime.Now;

        while (currentTime - startTime < kMaxProcessTimeout)
        {
            currentTime = DateTime.Now;
            yield return null;
        }

        LoadingRoot.SetActive(false);
        OpenConnectionErrorPopup();
    }

    private void HideLoading()
    {
        if(_loading != null)
        {
            // Stopping the timeout coroutine keeps it from opening the error popup after the reset
            // has already answered.
            _loading.Stop();
            _loading = null;
            LoadingRoot.SetActive(false);
        }
    }
    
    private void OpenConnectionErrorPopup()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        popup.Open(PopupMessage.LoginFailedTitle, PopupMessage.LoginFailedMessage, PopupMessage.ButtonRetry);
        // OnConnectionErrorPopupButtonClicked removes this handler again, which keeps handlers
        // from piling up on the shared popup across repeated failures.
        popup.CenterButtonClicked += OnConnectionErrorPopupButtonClicked;
    }

    private void OpenNetworkErrorPopup()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        popup.Open("UI_Login_NetworkError_Title", "UI_Login_NetworkError_Desc", "UI_Login_NetworkError_Btn");
        popup.CenterButtonClicked += OnNetworkErrorPopupButtonClicked;
    }

    private void OnNetworkErrorPopupButtonClicked()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        popup.CenterButtonClicked -= OnNetworkErrorPopupButtonClicked;
        new Task(DelayedLogin());
    }

    private void OnConnectionErrorPopupButtonClicked()
    {
        var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        popup.CenterButtonClicked -= OnConnectionErrorPopupButtonClicked;
        new Task(DelayedLogin());
    }

    /// <summary>
    /// Retries through the parameterless Login, so the platform is read again from PlayerPrefs
    /// rather than reusing the one that failed, and a failed reset retries a login, not a reset.
    /// </summary>
    IEnumerator DelayedLogin()
    {
        yield return null;
        Login();
    }

    static bool IsNetworkAvailable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    private void OnBootComplete(BootEvent bootEvent)
    {
        if (bootEvent.Type == BootEventType.ConfigLoadingCompleted)
        {
            _loginController.LoadGame();

            // Unregistering after the first ConfigLoadingCompleted event makes LoadGame run once;
            // other boot event types are ignored and keep the registration.
            Messenger.Default.Unregister<BootEvent>(this);
        }
    }
}
