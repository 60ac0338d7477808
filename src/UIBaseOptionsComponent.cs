using Lorrorio.Boot;
using Lorrorio.SabersEdge;
using UnityEngine;

/// <summary>
/// The options menu (in a fight, registered as "GameOptions"): switches for the music and the sound
/// effects, which are the player's settings. While it is open the game is paused (time stands
/// still) and the grid takes no input; the back button closes it. The Android widget's PAUSE opens
/// it.
/// </summary>
public class UIBaseOptionsComponent : MonoBehaviour, IBackButtonListener
{
    private const string PauseWidget = "PAUSE";

    [SerializeField]
    private GameObject _musicOnMark;

    [SerializeField]
    private GameObject _sfxOnMark;

    private bool _isOpen;

    private void Awake()
    {
        BootComponent.OnWidgetOpenUIEvent += OnWidgetOpen;
        BootComponent.OnWidgetCloseUIEvent += OnWidgetClose;
    }

    private void OnDestroy()
    {
        BootComponent.OnWidgetOpenUIEvent -= OnWidgetOpen;
        BootComponent.OnWidgetCloseUIEvent -= OnWidgetClose;

        // A menu destroyed while open must not leave the game paused.
        if (_isOpen)
        {
            Time.timeScale = 1f;
        }
    }

    void IBackButtonListener.OnBackButton()
    {
        Close();
    }

    public void Open()
    {
        if (_isOpen)
        {
            return;
        }

        _isOpen = true;
        gameObject.SetActive(true);
        Refresh();

        Time.timeScale = 0f;
        BlockGridInputs(true);
        BackButtonHandlerComponent.Instance.AddListener(this);
    }

    public void Close()
    {
        if (!_isOpen)
        {
            return;
        }

        _isOpen = false;
        gameObject.SetActive(false);

        Time.timeScale = 1f;
        BlockGridInputs(false);
        BackButtonHandlerComponent.Instance.RemoveListener(this);
    }

    #region Button events

    public void OnMusicButtonClicked()
    {
        PlayerTracking tracking = DataManager.Instance.CurrentPlayer.Tracking;
        tracking.MusicActivated = !tracking.MusicActivated;
        if (MasterAudio.Instance != null)
        {
            MasterAudio.PlaylistsMuted = !tracking.MusicActivated;
        }
        Refresh();
    }

    public void OnSFXButtonClicked()
    {
        PlayerTracking tracking = DataManager.Instance.CurrentPlayer.Tracking;
        tracking.SFXActivated = !tracking.SFXActivated;
        if (MasterAudio.Instance != null)
        {
            MasterAudio.MixerMuted = !tracking.SFXActivated;
        }
        Refresh();
    }

    public void OnCloseButtonClicked()
    {
        Close();
    }

    #endregion

    private void Refresh()
    {
        PlayerTracking tracking = DataManager.Instance.CurrentPlayer.Tracking;
        _musicOnMark.SetActive(tracking.MusicActivated);
        _sfxOnMark.SetActive(tracking.SFXActivated);
    }

    private void OnWidgetOpen(string ui)
    {
        if (ui == PauseWidget)
        {
            Open();
        }
    }

    private void OnWidgetClose()
    {
        Close();
    }

    private void BlockGridInputs(bool block)
    {
        InGameInputs gridInputs = RegisterComponent.GetComponent<InGameInputs>("Grid");
        if (gridInputs != null)
        {
            gridInputs.BlockInputs(block);
        }
    }
}
