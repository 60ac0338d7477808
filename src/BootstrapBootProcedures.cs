/*
 * Defines the boot steps that bring up the world overview, and WorldOverviewBootProcedure, which
 * appends them in a fixed order after the base steps. Each step is a coroutine. Most start some
 * work, then yield null once per frame until a wrapped coroutine stops running or a service
 * callback sets a _done flag. Many steps find scene objects by registered name through
 * RegisterComponent, so they depend on earlier steps having loaded the scenes and prefabs that
 * hold those objects. The events, messages and IAP steps show a connection error popup on failure,
 * and its retry action repeats the request, so those steps keep waiting until a request succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.ContentManager;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.WorldMap;
using MasterAudioUtils;
using UnityEngine;

/// <summary>
/// Loads the current region's prefab scene additively, replacing any region already present, then
/// sets up the world map listener.
/// </summary>
public class InitializeRegion : BaseBootStep
{
    private UIPopup _popup;
    private bool _loaded;
    private Region _currentRegion;
    private ContentUpdateComponent _bundleLoadingUI;

    public override System.Collections.IEnumerator Run()
    {
        // Takes the first region whose Type matches the player's current region. If none matches,
        // the step skips all loading and only yields once.
        _currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);

        if (_currentRegion != null)
        {
            // The previously loaded root registered as "Region", if any, is destroyed before the
            // new region scene is loaded additively.
            GameObject regionRoot = RegisterComponent.GetGameObject("Region");
            
            if (regionRoot != null)
            {
                Object.Destroy(regionRoot);
            }

            Task regionLoading = new Task(SceneLoader.LoadAdditive(_currentRegion.Prefab));

            while (regionLoading.Running)
            {
                yield return null;
            }

            // Runs only after the region scene has finished loading. By this point the listener
            // must be registered under "UIWorldMapEventListener".
            WorldUtils.ToggleSagaMapGestures(false);
            UIWorldMapEventListener worldEventListener = RegisterComponent.GetComponent<UIWorldMapEventListener>("UIWorldMapEventListener");
            worldEventListener.Initialize();
        }

        yield return null;
    }
}

/// <summary>
/// Relies on the "WorldData" object that SceneDataInitializationBootStep instantiates earlier in
/// WorldOverviewBootProcedure.
/// </summary>
public class InitializeWorldEntities : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
        worldData.CreateWorldEntities();

        yield return null;
    }
}

public class LoadGachaMenuScene : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        // Loads the three gacha scenes one after another: intro, regular, then premium. Each is
        // awaited before its root, registered under the scene's name, is deactivated, so it stays
        // loaded but hidden.
        Task intro = new Task(SceneLoader.LoadAdditive(Scene.GatchaIntroScene));
        while (intro.Running)
        {
            yield return null;
        }

        RegisterComponent.GetGameObject("GatchaIntroScene").SetActive(false);

        Task regular = new Task(SceneLoader.LoadAdditive(Scene.GatchaRegularScene));
        while (regular.Running)
        {
            yield return null;
        }

        RegisterComponent.GetGameObject("GatchaRegularScene").SetActive(false);

        Task premium = new Task(SceneLoader.LoadAdditive(Scene.GatchaPremiumScene));
        while (premium.Running)
        {
            yield return null;
        }

        RegisterComponent.GetGameObject("GatchaPremiumScene").SetActive(false);
    }
}

public class LocalizeBootStep : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        // Calls Localize on every UILocalize component that FindObjectsOfType returns.
        UILocalize[] uiLocalizeComponents = Object.FindObjectsOfType(typeof(UILocalize)) as UILocalize[];

        foreach (UILocalize uiLocalize in uiLocalizeComponents)
        {
            uiLocalize.Localize();
        }

        yield return null;
    }
}

public class PostLocalNotifications : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        // Reuses an existing LocalNotificationController, or creates a new GameObject holding one,
        // so PostLocalNotifications always has a controller to call.
        LocalNotificationController controller = Object.FindObjectOfType<LocalNotificationController>();

        if (controller == null)
        {
            GameObject notificationObject = new GameObject("LocalNotificationController");
            controller = notificationObject.AddComponent<LocalNotificationController>();
        }

        controller.PostLocalNotifications();

        yield return null;
    }
}

public class RetreiveDailyRewardsBootStep : BaseBootStep
{
    private bool _done;

    public override System.Collections.IEnumerator Run()
    {
        // The player counts as in first play until tutorial 12 appears in TutorialsCompleted. New
        // accounts and players in first play skip the request, and the step ends at once.
        var inFirstPlay = !DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(12);

        if (!DataManager.Instance.Account.Is_new && !inFirstPlay)
        {
            // Captured before the request, so the OnHoldCurrencyUpdateEvent carries the amount
            // held before the callback runs.
            var currentCurrency = DataManager.Instance.CurrentPlayer.Inventory.Currency;

            ServiceLocator.Get<IGameLogicService>().RetrieveDailyReward((result, day, rewardLastClaimed, currency) =>
            {
                // On failure the step simply ends, with no retry popup, and boot continues without
                // daily reward data.
                if (result != GameLogicResult.Success)
                {
                    _done = true;
                }
                else
                {
                    // On success the day index and claim time are stored, and the player is marked
                    // dirty.
                    DataManager.Instance.CurrentPlayer.LastDailyRewardIndex = day;
                    DataManager.Instance.CurrentPlayer.DailyRewardLastClaimed = rewardLastClaimed;
                    DataManager.Instance.CurrentPlayer.SetDirty(true);

                    var worldEventListener = RegisterComponent.GetComponent<UIWorldMapEventListener>("UIWorldMapEventListener");

                    // The day to show is only passed on when the world map listener is registered.
                    // _done is set either way.
                    if (worldEventListener != null)
                    {
                        Messenger.Default.Send<OnHoldCurrencyUpdateEvent>(new OnHoldCurrencyUpdateEvent(true, currentCurrency));
                        worldEventListener.SetDailyRewardDayToShow(day);
                    }

                    _done = true;
                }
            });

            while (!_done)
            {
                yield return null;
            }
        }
    }
}

public class RetreiveEventsBootStep : BaseBootStep
{
    private TimeLimitedEventController _eventController;
    private bool _done;

    public override System.Collections.IEnumerator Run()
    {
        // Existing events are cleared before the new fetch is requested.
        DataManager.Instance.EventDatabase.ClearEvents();

        _eventController = Object.FindObjectOfType<TimeLimitedEventController>();
        RetrieveEvents();

        while (!_done)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Also used as the retry action of the error popup.
    /// </summary>
    private void RetrieveEvents()
    {
        ((ITimeLimitedEventController)_eventController).EventService.GetEvents(OnEventsReceived);
    }

    /// <summary>
    /// Success hands the groups to the controller and ends the step. Failure shows the error popup,
    /// whose retry calls RetrieveEvents again, so _done stays false until a fetch succeeds.
    /// </summary>
    private void OnEventsReceived(EventServiceResult result, Lorrorio.SabersEdge.Data.Events eventGroups)
    {
        if (result == EventServiceResult.Success)
        {
            _eventController.OnEventsReceived(result, eventGroups);
            _done = true;
        }
        else
        {
            ShowGameServicesError();
        }
    }

    private void ShowGameServicesError()
    {
        ConnectionPopupHandler.ShowGameServicesError(() => RetrieveEvents(), ConnectionPopupHandler.EventsErrorCode);
    }
}

public class RetreiveIapBootStep : BaseBootStep
{
    private bool _done;
    private Lorrorio.SabersEdge.Store.StoreController _storeController;
    /// <summary>
    /// Holds the store items after the first successful retrieval, so a retry after a game logic
    /// failure goes straight to RetrieveIAPInfos.
    /// </summary>
    private IEnumerable<IAPItem> _items;

    public override System.Collections.IEnumerator Run()
    {
        _storeController = Object.FindObjectOfType<Lorrorio.SabersEdge.Store.StoreController>();
        RetrieveItems();

        while (!_done)
        {
            yield return null;
        }
    }

    private void RetrieveItems()
    {
        // Works in two stages: store items come from the store service, then IAP info for them
        // comes from the game logic service.
        if (_items == null)
        {
            ((Lorrorio.SabersEdge.Store.IStoreController)_storeController).StoreService.RetrieveItems((result, items) =>
            {
                if (result == Lorrorio.SabersEdge.Store.StoreServiceResult.Succeeded)
                {
                    _items = items;
                    RetrieveIAPInfos(_items);
                }
                else
                {
                    // A store service failure shows the popup, whose retry action starts
                    // RetrieveItems again from the store request.
                    ConnectionPopupHandler.ShowGameServicesError(() => RetrieveItems(), ConnectionPopupHandler.IAPServiceErrorCode);
                }
            });
        }
        else
        {
            RetrieveIAPInfos(_items);
        }
    }

    private void RetrieveIAPInfos(IEnumerable<IAPItem> items)
    {
        ServiceLocator.Get<IGameLogicService>().RetrieveIAPInfo(items, (logicResult, iapInfos) =>
        {
            if (logicResult == GameLogicResult.Success)
            {
                // Only store items whose Id matches some Item_id in the returned infos are passed
                // on. For example, items A, B and C with infos for A and C give [A, C].
                _storeController.OnIapItemsReceived(items.Where(i => iapInfos.Any(j => j.Item_id == i.Id)).ToList());
                _done = true;
            }
            else
            {
                // The retry goes through RetrieveItems, which reuses _items when it is already
                // set.
                ConnectionPopupHandler.ShowGameServicesError(() => RetrieveItems(), ConnectionPopupHandler.IAPGameLogicErrorCode);
            }
        });
    }
}

public class RetreiveMessagesBootStep : BaseBootStep
{
    private Lorrorio.SabersEdge.MessageBox.MessageBoxController _messageBoxController;
    private bool _done;

    public override System.Collections.IEnumerator Run()
    {
        // The controller comes from the MessageBox context registered as "MessageBox".
        _messageBoxController = RegisterComponent.GetComponent<Lorrorio.SabersEdge.MessageBox.MessageBoxContext>("MessageBox").MessageBoxController;

        RetrieveMessages();

        while (!_done)
        {
            yield return null;
        }
    }

    private void RetrieveMessages()
    {
        ((Lorrorio.SabersEdge.MessageBox.IMessageBoxController)_messageBoxController).MessageService.GetUserMessages(OnMessagesReceived);
    }

    /// <summary>
    /// Success passes the messages to the controller and ends the step. Failure shows the error
    /// popup, whose retry calls RetrieveMessages again until it succeeds.
    /// </summary>
    private void OnMessagesReceived(Lorrorio.SabersEdge.MessageBox.ServiceResult result, IEnumerable<Lorrorio.SabersEdge.Data.Message> messages)
    {
        if (result == Lorrorio.SabersEdge.MessageBox.ServiceResult.Success)
        {
            _messageBoxController.OnMessagesReceived(result, messages);
            _done = true;
        }
        else
        {
            ShowGameServicesError();
        }
    }

    private void ShowGameServicesError()
    {
        ConnectionPopupHandler.ShowGameServicesError(() => RetrieveMessages(), ConnectionPopupHandler.MessagesErrorCode);
    }
}

public class SaveGameBootStep : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        // The step yields once and ends without waiting for this callback, so the save or the
        // maintenance popup can happen after later steps have started.
        ServiceLocator.Get<IKillSwitchService>().RequestKillSwitch((killSwitchResult) =>
        {
            // A Down kill switch shows the maintenance popup instead of saving. The popup's action
            // reloads the title screen.
            if (killSwitchResult == KillSwitchResult.Down)
            {
                ShowMaintenancePopup();
            }
            else
            {
                ServiceLocator.Get<ISaveGameService>().SavePlayer();
            }
        });

        yield return null;
    }

    private void ShowMaintenancePopup()
    {
        ConnectionPopupHandler.ShowMaintenancePopup(() => TransitionManager.Instance.ReloadTitle());
    }
}

public class WorldMusicInitializationBootStep : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        // The mute flags mirror the player's tracking settings: music off mutes playlists, and SFX
        // off mutes the mixer.
        if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
        {
            MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
            MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
        }

        GameObject audioManager = RegisterComponent.GetGameObject("MasterAudio");
        // The MasterAudio prefab is instantiated only when no registered object exists, and it is
        // renamed to the name looked up here.
        if (audioManager == null)
        {
            audioManager = Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/Audio/MasterAudio", null)) as GameObject;
            audioManager.name = "MasterAudio";
        }

        GameObject audioParent = RegisterComponent.GetGameObject("AudioParent");
        // Without a music pool the step ends here, without despawning old music or starting world
        // music.
        if (!PathologicalGames.PoolManager.Pools.ContainsKey(Pools.Music))
        {
            yield break;
        }

        // Despawns every pooled world music instance under AudioParent before the current world's
        // music starts. GetComponentsInChildren also includes AudioParent's own transform.
        foreach (var t in audioParent.transform.GetComponentsInChildren<Transform>())
        {
            if (t.name.Contains("Prefab_Music_World_"))
            {
                PathologicalGames.PoolManager.Pools[Pools.Music].Despawn(t.gameObject.transform);
            }
        }

        SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();

        yield return null;
    }
}

public class WorldOverviewMenuBootStep : BaseBootStep
{
    public override System.Collections.IEnumerator Run()
    {
        UIWorldOverviewMenuComponent menu = RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>("WorldOverviewMenu");
        menu.Initialize();

        yield return null;
    }
}

public class WorldOverviewBootProcedure : BootProcedureBase
{
    /// <summary>
    /// Order matters. WorldData is created before InitializeWorldEntities uses it. The gacha scenes
    /// load before localization runs. InitializeRegion sets up the world map listener before the
    /// daily rewards step looks it up.
    /// </summary>
    public override List<BaseBootStep> Steps
    {
        get
        {
            List<BaseBootStep> steps = BaseSteps;
            steps.Add(new SceneDataInitializationBootStep());
            steps.Add(new LoadRegionBundles());
            steps.Add(new LoadGachaMenuScene());
            steps.Add(new PostLocalNotifications());
            steps.Add(new InitializeRegion());
            steps.Add(new InitializeWorldEntities());
            steps.Add(new WorldOverviewMenuBootStep());
            steps.Add(new LocalizeBootStep());
            steps.Add(new SaveGameBootStep());
            steps.Add(new RetreiveEventsBootStep());
            steps.Add(new RetreiveDailyRewardsBootStep());
            steps.Add(new RetreiveMessagesBootStep());
            steps.Add(new RetreiveIapBootStep());
            steps.Add(new WorldMusicInitializationBootStep());
            steps.Add(new InitPromotionManagerStep());
            steps.Add(new TrackFirstTimeLoading(DownloadStatus.DownloadDone));
            return steps;
        }
    }
}
