using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// Shows the popups that wait for the world map (registered as "UIWorldMapEventListener"): the
/// unlock popup of each character that progression unlocked since they last showed, one after the
/// other, then the daily reward that the boot retrieved. Nothing shows before Initialize, nor over a
/// full-screen menu or the prefight; what waits shows once the map is uncovered again.
/// </summary>
public class UIWorldMapEventListener : MonoBehaviour
{
    [SerializeField]
    private UICharacterUnlockComponent _characterUnlockPopup;

    [Header("Daily Reward")]
    [SerializeField]
    private UIPopupGift _dailyRewardPopupPrefab;
    [SerializeField]
    private string _dailyRewardTitleLocKey;
    [SerializeField]
    private string _dailyRewardMessageLocKey;
    [SerializeField]
    private string _dailyRewardButtonLocKey;

    private IWorldMapEventDispatcher _worldMapEventDispatcher;

    private bool _initialized;
    private bool _screenOpen;
    private bool _prefightOpen;

    /// <summary>
    /// The index of the daily reward to show, -1 when none waits.
    /// </summary>
    private int _dailyRewardDay = -1;

    /// <summary>
    /// The currency the display is held at while the daily reward waits; the reward shown is what
    /// the player has gained since.
    /// </summary>
    private Currency _heldCurrency;

    private UIPopupGift _dailyRewardPopup;

    /// <summary>
    /// Setting this subscribes to the screens and the prefight opening and closing; set it once.
    /// </summary>
    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get { return _worldMapEventDispatcher; }
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
            _worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
        }
    }

    void Awake()
    {
        Messenger.Default.Register<OnHoldCurrencyUpdateEvent>(this, OnHoldCurrencyUpdate);
        _characterUnlockPopup.OnPopupClosed += OnCharacterUnlockPopupClosed;
    }

    void OnDestroy()
    {
        Messenger.Default.Unregister<OnHoldCurrencyUpdateEvent>(this, OnHoldCurrencyUpdate);
        _characterUnlockPopup.OnPopupClosed -= OnCharacterUnlockPopupClosed;

        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
            _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
            _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
        }
    }

    /// <summary>
    /// Called once the region is in place; shows what already waits.
    /// </summary>
    public void Initialize()
    {
        _characterUnlockPopup.Init(this);
        _initialized = true;

        ShowNextPopup();
    }

    /// <summary>
    /// The daily reward just claimed, to show after the character unlocks.
    /// </summary>
    public void SetDailyRewardDayToShow(int day)
    {
        _dailyRewardDay = day;

        ShowNextPopup();
    }

    private void OnHoldCurrencyUpdate(OnHoldCurrencyUpdateEvent eventData)
    {
        _heldCurrency = eventData.Hold ? eventData.Currency : null;
    }

    private void OnScreenOpened(MenuType menuType)
    {
        _screenOpen = true;
    }

    private void OnScreenClosed(MenuType menuType)
    {
        _screenOpen = false;
        ShowNextPopup();
    }

    private void OnPrefightOpened()
    {
        _prefightOpen = true;
    }

    private void OnPrefightClosed()
    {
        _prefightOpen = false;
        ShowNextPopup();
    }

    /// <summary>
    /// One popup at a time: the next one shows when the open one closes.
    /// </summary>
    private void ShowNextPopup()
    {
        if (!_initialized || _screenOpen || _prefightOpen || _characterUnlockPopup.IsOpen || _dailyRewardPopup != null)
        {
            return;
        }

        Player player = DataManager.Instance.CurrentPlayer;
        if (player == null)
        {
            return;
        }

        // Each name is taken off the list as its popup opens, so every unlock shows once; a name
        // without a character is dropped.
        List<string> unlockedNames = player.Progression.LastUnlockedCharacterNames;
        while (unlockedNames != null && unlockedNames.Count > 0)
        {
            string name = unlockedNames[0];
            unlockedNames.RemoveAt(0);
            player.SetDirty(true);

            Character character = DataManager.Instance.CharacterDatabase.Characters.FirstOrDefault(c => c.Name == name);
            if (character != null)
            {
                _characterUnlockPopup.OpenUnlockPopup(character);
                return;
            }
        }

        if (_dailyRewardDay >= 0)
        {
            ShowDailyReward();
        }
    }

    private void OnCharacterUnlockPopupClosed()
    {
        ShowNextPopup();
    }

    private void ShowDailyReward()
    {
        Currency current = DataManager.Instance.CurrentPlayer.Inventory.Currency;
        Reward reward = (object)_heldCurrency == null ? null : new Reward(current - _heldCurrency);

        _dailyRewardPopup = Instantiate(_dailyRewardPopupPrefab) as UIPopupGift;
        _dailyRewardPopup.transform.ReParent(RegisterComponent.GetGameObject("UIRoot"));
        _dailyRewardPopup.ButtonClicked += OnDailyRewardPopupClosed;
        _dailyRewardPopup.Open(_dailyRewardTitleLocKey, _dailyRewardMessageLocKey, _dailyRewardButtonLocKey, reward);
    }

    /// <summary>
    /// The reward is already in the inventory; closing the popup lets the currency display catch up.
    /// </summary>
    private void OnDailyRewardPopupClosed()
    {
        _dailyRewardPopup.ButtonClicked -= OnDailyRewardPopupClosed;
        Destroy(_dailyRewardPopup.gameObject);
        _dailyRewardPopup = null;

        DataTracker.Instance.OnDailyReward(_dailyRewardDay);
        _dailyRewardDay = -1;

        Messenger.Default.Send(new OnHoldCurrencyUpdateEvent(false, DataManager.Instance.CurrentPlayer.Inventory.Currency));

        ShowNextPopup();
    }
}
