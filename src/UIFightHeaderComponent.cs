using UnityEngine;

/// <summary>
/// The fight's header (registered as "FightHeader"): a settings button that opens the options menu
/// (set by the fight's boot) and a faction button that opens the factions popup. Tutorials lock
/// either button while they lead the player elsewhere.
/// </summary>
public class UIFightHeaderComponent : MonoBehaviour
{
    [SerializeField]
    private UIButton _settingsButton;

    [SerializeField]
    private UIButton _factionButton;

    [SerializeField]
    private UIPopupFactions _factionsPopup;

    private UIBaseOptionsComponent _optionsMenu;

    public UIBaseOptionsComponent OptionsMenu
    {
        get { return _optionsMenu; }
        set { _optionsMenu = value; }
    }

    public void EnableSettingsButton(bool enable)
    {
        _settingsButton.isEnabled = enable;
    }

    public void EnableFactionButton(bool enable)
    {
        _factionButton.isEnabled = enable;
    }

    #region Button events

    public void OnSettingsButtonClicked()
    {
        if (_optionsMenu != null)
        {
            _optionsMenu.Open();
        }
    }

    public void OnFactionButtonClicked()
    {
        _factionsPopup.Open();
    }

    #endregion
}
