/*
 * Runs a rotating banner carousel for events flagged to display a banner. Cycle filters those
 * events by the player's unlocks, steps a wrapping index, and instantiates the prefab for the
 * chosen event's template. It slides the old and new banners, then starts ShowAnnouncement, a
 * timed coroutine that calls Cycle again. A swipe stops that timer and cycles in the swiped
 * direction. The dispatcher setters subscribe to world-map and event-list notifications: opening a
 * screen closes the banner, while closing a screen or clicking the None menu reopens it after half
 * a second. Clicking a banner turns its action type into a dispatcher call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.WorldMap;

public class UIWorldBannerComponent : MonoBehaviour, IWorldBannerView
{
    [SerializeField] private GameObject DefaultBannerPrefab;
    [SerializeField] private GameObject FacebookBannerPrefab;
    
    [SerializeField] private float _tweenTime;
    [SerializeField] private LeanTweenType _tweenType;

    private List<GameObject> _announcementsPrefab;
    /// <summary>
    /// Index into the filtered event list. It persists across cycles and Cycle wraps it modulo the
    /// list's count.
    /// </summary>
    private int _announcementIndex;
    private UIWorldBannerAnnouncementComponent _activeAnnouncement;

    /// <summary>
    /// _activeRoutine is the display timer for the current banner, and _restartTask is the delayed
    /// reopen. Both are checked with Running and stopped with Stop before they are replaced.
    /// </summary>
    private Task _activeRoutine;
    private Task _restartTask;

    /// <summary>
    /// Set by Close and cleared by Open. While it is true, swipes are ignored and the display timer
    /// does not advance.
    /// </summary>
    private bool _fullscreenOpened;

    private IWorldMapEventDispatcher _worldMapEventDispatcher;
    private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
    private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
    private IStoreEventDispatcher _storeEventDispatcher;

    private UIFacebookLoginPopupComponent _facebookPopup;

    public IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get { return _worldMapEventDispatcher; }
        // Each assignment adds listeners to the new dispatcher. OnDestroy removes them only from
        // the dispatcher held at that time.
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
            _worldMapEventDispatcher.OnMenuButtonClicked.AddListener(OnMenuButtonClicked);
        }
    }

    public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
    {
        get { return _timeLimitedEventDispatcher; }
        set
        {
            _timeLimitedEventDispatcher = value;
            _timeLimitedEventDispatcher.OnEventsReceived.AddListener(HandleEventsReceived);
        }
    }

    public IMultiplayerEventDispatcher MultiplayerEventDispatcher
    {
        get { return _multiplayerEventDispatcher;}
        set { _multiplayerEventDispatcher = value;}
    }

    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher; }
        set { _storeEventDispatcher = value; }
    }

    void Start()
    {
        _facebookPopup = FindObjectOfType<UIFacebookLoginPopupComponent>();
    }

    void OnDestroy()
    {
        if (_worldMapEventDispatcher != null)
        {
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
            _worldMapEventDispatcher.OnMenuButtonClicked.RemoveListener(OnMenuButtonClicked);
        }
        if (_timeLimitedEventDispatcher != null)
        {
            _timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(HandleEventsReceived);
        }
    }

    public void OnSwiped(bool toLeft)
    {
        if (_fullscreenOpened)
        {
            return;
        }
        // Stops the display timer so the swipe takes the place of the timed advance.
        if (_activeRoutine != null && _activeRoutine.Running)
        {
            _activeRoutine.Stop();
        }

        // A swipe that arrives while the current banner is mid-tween does not cycle.
        if (_activeAnnouncement == null || !_activeAnnouncement.IsTweening)
        {
            Cycle( toLeft);
        }
    }

    private IEnumerator ShowAnnouncement(UIWorldBannerAnnouncementComponent announcement)
    {
        _activeAnnouncement = announcement;
        // Waits the configured banner duration, then advances unless the banner was closed in the
        // meantime.
        yield return new WaitForSeconds(DataManager.Instance.GameConfiguration.NotificationConfiguration.WorldBannerDuration);
        if (!_fullscreenOpened)
        {
            Cycle();
        }
    }

    /// <summary>
    /// Any template other than Facebook, including unknown ones, falls back to the default prefab.
    /// </summary>
    private GameObject GetPrefabTransform(BannerTemplate template)
    {
        switch (template)
        {
            case BannerTemplate.Default:
                return DefaultBannerPrefab;
            case BannerTemplate.Facebook:
                return FacebookBannerPrefab;
            default:
                return DefaultBannerPrefab;
        }
    }

    private void Cycle( bool toLeft = true)
    {
        if (_activeRoutine != null)
        {
            _activeRoutine.Stop();
        }

        //select announcement
        var activeEvents = DataManager.Instance.EventDatabase.Events.Where(e => e.Event.DisplayBanner).ToList();
        // RemoveLockedEvents removes entries from this list and returns the same list.
        activeEvents = RemoveLockedEvents(activeEvents);

        // Banners need at least one remaining event and event unlocking in the player's
        // progression. Otherwise the current banner is destroyed and no timer is started.
        if ( activeEvents.Count > 0 && DataManager.Instance.CurrentPlayer.Progression.EventsUnlocked)
        {
            //hack until done at server side: ignore replacement if only one.
            if (_activeAnnouncement != null && activeEvents.Count == 1 && _activeAnnouncement.EventDefinition.EventId == activeEvents[0].EventId)
            {
                // With one event already on screen, only the timer restarts, which avoids tweening
                // in a copy of the same banner.
                _activeRoutine = new Task(ShowAnnouncement(_activeAnnouncement));
                return;
            }
            
            // Adding the count before the modulo keeps the index non-negative, because C#'s %
            // keeps the sign. With 3 events, index 0 moving right gives -1 + 3 = 2; index 2 moving
            // left gives 3 + 3 = 6, then 0.
            _announcementIndex += toLeft ? 1 : -1;
            _announcementIndex += activeEvents.Count;
            _announcementIndex %= activeEvents.Count;

            var go = Instantiate(GetPrefabTransform(activeEvents[_announcementIndex].Event.Template)) as GameObject;
            var announcement = go.GetComponent<UIWorldBannerAnnouncementComponent>();
            announcement.SetAnnouncementData(activeEvents[_announcementIndex], OnAnnouncementClicked, OnSwiped);
            go.transform.parent = gameObject.transform;
            // The new banner starts one panel width to the right when moving left, or to the left
            // otherwise, and tweens in from there.
            go.transform.localPosition = new Vector3(announcement.GetPanelWidth()*(toLeft ? 1 : -1), 0, 0);
            go.transform.localScale = new Vector3(1, 1, 1);
            go.gameObject.SetActive(true);

            // The previous banner, if any, is tweened in the same direction before the new one
            // starts its own tween with the second argument false.
            if (_activeAnnouncement)
            {
                _activeAnnouncement.Tween(toLeft);
            }
            // Tween type and time are set before Tween is called so the new banner uses them.
            announcement.TweenType = _tweenType;
            announcement.TweenTime = _tweenTime;
            announcement.Tween(toLeft, false);

            _activeRoutine = new Task(ShowAnnouncement(announcement));
        }
        else
        {
            if (_activeAnnouncement != null)
            {
                Destroy(_activeAnnouncement.gameObject);
                _activeAnnouncement = null;
            }
        }
    }

    /// <summary>
    /// Matches are collected first and removed afterwards, because removing from a List inside its
    /// own foreach throws InvalidOperationException. Events of other announcement types are always
    /// kept.
    /// </summary>
    private List<EventInfo> RemoveLockedEvents(List<EventInfo> activeEvents)
    {
        var playerProgression = DataManager.Instance.CurrentPlayer.Progression;
        var removedEvents = new List<EventInfo>();
        foreach (var activeEvent in activeEvents)
        {
            if (activeEvent.Event.AnnouncementType == AnnouncementType.DailyType && !playerProgression.DailyQuestUnlocked)
            {
                removedEvents.Add(activeEvent);
            }
            else if(activeEvent.Event.AnnouncementType == AnnouncementType.SideQuest && !playerProgression.SideQuestUnlocked)
            {
                removedEvents.Add(activeEvent);
            }
            else if (activeEvent.Event.AnnouncementType == AnnouncementType.MultiplayerEvent && !playerProgression.MultiplayerUnlocked)
            {
                removedEvents.Add(activeEvent);
            }
        }

        foreach (var removedEvent in removedEvents)
        {
            activeEvents.Remove(removedEvent);
        }

        return activeEvents;
    }

    private void OnMenuButtonClicked(MenuType type)
    {
        // Only MenuType.None triggers the delayed restart.
        if (type == MenuType.None)
        {
            _restartTask = new Task(DelayRestart());
        }
    }

    private void OnScreenOpened(MenuType menu)
    {
        HideBanners();
    }

    private void OnScreenClosed(MenuType menu)
    {
        ShowBanners();
    }

    public void HideBanners()
    {
        Close();
        // Stops any pending restart so the hidden banner does not reopen while a screen is up.
        if (_restartTask != null && _restartTask.Running)
        {
            _restartTask.Stop();
        }
    }

    public void ShowBanners()
    {
        // A new restart starts only when none is running, so repeated calls do not stack delays.
        if (_restartTask == null || !_restartTask.Running)
        {
            _restartTask = new Task(DelayRestart()); 
        }
    }

    IEnumerator DelayRestart()
    {
        // Close runs first so the old banner and timer are cleared before Open cycles a fresh one.
        Close();
        yield return new WaitForSeconds(0.5f);
        Open();
    }

    void Open()
    {
        gameObject.SetActive(true);
        // Cleared before Cycle so the new timer is allowed to advance.
        _fullscreenOpened = false;
        Cycle();
    }

    void Close()
    {
        if (_activeAnnouncement != null)
        {
            Destroy(_activeAnnouncement.gameObject);
            _activeAnnouncement = null;
        }

        if (_activeRoutine != null)
        {
            _activeRoutine.Stop();
        }
        gameObject.SetActive(false);
        _fullscreenOpened = true;
    }

    private void OnAnnouncementClicked(EventInfo eventDefinition)
    {
        // A Facebook announcement opens the login popup, and its ActionType is still handled by
        // the switch below.
        if(eventDefinition.Event.AnnouncementType == AnnouncementType.Facebook)
        {
            _facebookPopup.Open(FacebookLocation.Banner);
        }
        
        switch (eventDefinition.Event.ActionType)
        {
            case BannerActionType.OpenGacha:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Loot);
                break;
            case BannerActionType.OpenFusion:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Fusion);
                break;
            case BannerActionType.OpenStore:
                _storeEventDispatcher.OnOpenStoreClicked.Invoke(StoreLocation.WorldBanner);
                break;
            case BannerActionType.OpenMultiplayer:
                break;
            case BannerActionType.OpenPrefightMain:
                OpenMainQuest();
                break;
            // Side and daily prefight banners both raise OnSideQuestBannerClicked and pass the
            // clicked event along.
            case BannerActionType.OpenPrefightSide:
                _worldMapEventDispatcher.OnSideQuestBannerClicked.Invoke(eventDefinition);
                break;
            case BannerActionType.OpenPrefightDaily:
                _worldMapEventDispatcher.OnSideQuestBannerClicked.Invoke(eventDefinition);
                break;
            case BannerActionType.OpenCrew:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
                break;
            case BannerActionType.OpenMessages:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Inbox);
                break;
            case BannerActionType.OpenWorldSelector:
                _worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.WorldOverview);
                break;
        }
    }

    void OpenMainQuest()
    {
        // Uses the first world entity whose quest type is Main. If there is none, nothing happens.
        var worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
        var entity = worldData.Entities.FirstOrDefault(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Main);
        if (entity != null)
        {
            entity.OnEntityClicked();
        }
    }

    /// <summary>
    /// The received events are not used directly. Any update runs a fresh Cycle, which reads
    /// EventDatabase.
    /// </summary>
    private void HandleEventsReceived(IEnumerable<EventInfo> events)
    {
        Cycle();
    }
}
