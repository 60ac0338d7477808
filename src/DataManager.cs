/*
 * Holds the single shared game data state. Instance creates it on first access. LoadGameData fills
 * every static database from the registered IDataService, and the class also keeps the current
 * player, AI player, account and platform, plus the last encounter played per quest entity.
 * Callers must let LoadGameData finish before SetPlayer, because SetPlayer hands the player's
 * progression to the quest database. Player profile messages from the default messenger update the
 * current player in place. Reset drops the loaded databases, account and players so the next
 * LoadGameData reloads them, while the event database, platform and last-encounter map are kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DebugCommands;

public class DataManager
{
    /// <summary>
    /// Backing field for Instance; it is set on the first read and never cleared in this class.
    /// </summary>
    private static DataManager _instance;
    private Player _currentPlayer;
    private AIPlayer _aiPlayer;
    private EncounterCompletedResult _lastGameResult;
    private GameConfiguration _gameConfiguration;
    private CharacterDatabase _characterDatabase;
    private ScenarioTypeDatabase _scenarioTypeDatabase;
    private GearVisualDatabase _gearVisualDatabase;
    private TileTypeDatabase _tileTypeDatabase;
    private SpecialTypeDatabase _specialTypeDatabase;
    private QuestDatabase _questDatabase;
    private RegionDatabase _regionDatabase;
    private LootDatabase _lootDatabase;
    private LocationDatabase _locationDatabase;
    private EventDatabase _eventDatabase;
    private DailyBountiesDatabase _dailyBountiesDatabase;
    private DesignConfiguration _designConfiguration;
    private LoadingTips _loadingTips;
    /// <summary>
    /// Maps a quest entity id to the id of the encounter last played under it; it lives only in
    /// memory and Reset leaves it untouched.
    /// </summary>
    private Dictionary<string,string> _lastEncounterPlayed = new Dictionary<string, string>();

    /// <summary>
    /// Makes a second LoadGameData run return at once; only Reset sets it back to false.
    /// </summary>
    private bool _loaded;
    private Platform _platform;
    private ServerAccount _account;

    /// <summary>
    /// Private, so Instance is the only way to create the object. The event database is created
    /// here rather than in LoadGameData, so it exists before any data loads and Reset does not
    /// touch it. Registering here means profile messages are handled from the first access of
    /// Instance.
    /// </summary>
    private DataManager()
    {
        _eventDatabase = new EventDatabase();

        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
    }

    /// <summary>
    /// The global game configuration that drives the experience.
    /// </summary>
    public GameConfiguration GameConfiguration
    {
        get
        {
            return _gameConfiguration;
        }
    }

    /// <summary>
    /// Gets the current player.
    /// </summary>
    public Player CurrentPlayer
    {
        get
        {
            return _currentPlayer;
        }
    }

    /// <summary>
    /// Gets the AI player.
    /// </summary>
    public AIPlayer AIPlayer
    {
        get
        {
            return _aiPlayer;
        }
    }

    /// <summary>
    /// Gets or sets the last result.
    /// </summary>
    public EncounterCompletedResult LastGameResult
    {
        get
        {
            return _lastGameResult;
        }

        set
        {
            _lastGameResult = value;
        }
    }

    /// <summary>
    /// Gets the last encounter played
    /// </summary>
    public string GetLastEncounterPlayed(string questEntityDataId)
    {
        // Stays null when nothing was recorded for the quest entity, because TryGetValue writes
        // the default value on a miss.
        string lastEncounterId  = null;

        _lastEncounterPlayed.TryGetValue(questEntityDataId, out lastEncounterId);
        
        return lastEncounterId;
    }

    /// <summary>
    /// Sets the last encounter played
    /// </summary>
    public void SetLastEncounterPlayed(Encounter encounter)
    {
        // Walks from encounter to quest to quest entity and keys the record by the quest entity
        // id, so a later encounter of the same entity overwrites the earlier one. When no quest
        // entity is found, nothing is stored. The quest database must already be loaded.
        Quest quest = QuestDatabase.GetQuestForEncounter(encounter);
        
        QuestEntityData questEntity = QuestDatabase.GetQuestEntityForQuest(quest);
        
        if (null != questEntity)
        {
            _lastEncounterPlayed[questEntity.Id] = encounter.Id;
        }
    }
         
    /// <summary>
    /// Retrieves the game characters
    /// </summary>
    public CharacterDatabase CharacterDatabase
    {
        get
        {
            return _characterDatabase;
        }
    }

    /// <summary>
    /// Retrieves the scanario types.
    /// </summary>
    public ScenarioTypeDatabase ScenarioTypeDatabase
    {
        get
        {
            return _scenarioTypeDatabase;
        }
    }

    /// <summary>
    /// Retrieves the gear visual database.
    /// </summary>
    public GearVisualDatabase GearVisualDatabase
    {
        get
        {
            return _gearVisualDatabase;
        }
    }

    /// <summary>
    /// Retrieves the tile type database.
    /// </summary>
    public TileTypeDatabase TileTypeDatabase
    {
        get
        {
            return _tileTypeDatabase;
        }
    }

    /// <summary>
    /// Retrieves the special type database.
    /// </summary>
    public SpecialTypeDatabase SpecialTypeDatabase
    {
        get
        {
            return _specialTypeDatabase;
        }
    }

    /// <summary>
    /// Retrieves the quest database.
    /// </summary>
    public QuestDatabase QuestDatabase
    {
        get
        {
            return _questDatabase;
        }
    }

    /// <summary>
    /// Retrieves the region database.
    /// </summary>
    public RegionDatabase RegionDatabase
    {
        get
        {
            return _regionDatabase;
        }
    }

    /// <summary>
    /// Retrieves the loot database.
    /// </summary>
    public LootDatabase LootDatabase
    {
        get
        {
            return _lootDatabase;
        }
    }

    /// <summary>
    /// Retrieves the location database.
    /// </summary>
    public LocationDatabase LocationDatabase
    {
        get
        {
            return _locationDatabase;
        }
    }

    /// <summary>
    /// Retrieves the event database.
    /// </summary>
    public EventDatabase EventDatabase
    {
        get
        {
            return _eventDatabase;
        }
    }

    /// <summary>
    /// Retrieves the daily bounties database.
    /// </summary>
    public DailyBountiesDatabase DailyBountiesDatabase
    {
        get
        {
            return _dailyBountiesDatabase;
        }
    }

    /// <summary>
    /// Retrieves the design configuration.
    /// </summary>
    public DesignConfiguration DesignConfiguration
    {
        get
        {
            return _designConfiguration;
        }
    }

    public LoadingTips LoadingTips
    {
        get
        {
            return _loadingTips;
        }
    }

    public Platform CurrentPlatform
    {
        get
        {
            return _platform;
        }
    }

    public ServerAccount Account
    {
        get
        {
            return _account;
        }
    }

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The instance.</value>
    public static DataManager Instance
    {
        get
        {
            // Creates the manager on the first access and returns that same object on every later
            // access.
            return _instance ?? (_instance = new DataManager());
        }
    }

    /// <summary>
    /// Unregisters the profile handler from the default messenger when the object is finalized.
    /// </summary>
    ~DataManager()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<OnPlayerProfileReceivedEvent>(this, OnPlayerProfileReceived);
    }

    /// <summary>
    /// Updates the current player in place with the received profile and store location, then
    /// notifies the tracker. CurrentPlayer is whatever SetPlayer last stored, so it is null before
    /// SetPlayer and after Reset.
    /// </summary>
    void OnPlayerProfileReceived(OnPlayerProfileReceivedEvent playerProfileEvent)
    {
        var playerItem = playerProfileEvent.PlayerItem;
        playerItem.UpdatePlayer(CurrentPlayer, playerProfileEvent.StoreLocation);
        DataTracker.Instance.OnPlayerProfileReceived();
    }

    public void SetUserProfile(ServerAccount account)
    {
        _account = account;
        // The comparison is exact and case-sensitive: "guest" maps to Platform.Local, while any
        // other type value, such as "Guest" or "facebook", maps to Platform.Facebook.
        _platform = (account.Type == "guest" ? Platform.Local : Platform.Facebook);
    }

    public void OnMigrationToFacebookSuccess()
    {
        _platform = Platform.Facebook;
        // Removes the first Facebook announcement event found; RemoveEvent then drops every entry
        // sharing that event id. With no such event, the list stays unchanged.
        var facebookEvent = _eventDatabase.Events.FirstOrDefault(e => e.Event.AnnouncementType == AnnouncementType.Facebook);
        if (facebookEvent != null)
        {
            _eventDatabase.RemoveEvent(facebookEvent.EventId);
        }
    }

    /// <summary>
    /// Loads the game data.
    /// </summary>
    public IEnumerator LoadGameData()
    {
        // A completed load is kept, so repeated calls finish immediately until Reset clears the
        // flag.
        if(_loaded)
        {
            yield break;
        }
        
        IDataService dataService = ServiceLocator.Get<IDataService>();

        // The RetrieveData callback sets this flag. The loop below yields one frame at a time
        // until it flips, so the coroutine waits for the callback without blocking the frame.
        bool done = false;
        
        dataService.RetrieveData((result) =>
        {
            // A failure is only logged: done is still set, and the assignments below still run
            // against whatever the data service then exposes.
            if (result == DataServiceResult.Failure)
            {
                Debug.LogError("[DataManager] Failed to load data");
            }

            done = true;
            return;
        });

        while (!done)
        {
            yield return null;
        }

        // Each database wraps the collections the service holds after retrieval; the quest
        // database is built from both the quest list and the quest entity data.
        _designConfiguration  = dataService.DesignConfiguration;
        _tileTypeDatabase = new TileTypeDatabase(dataService.TileTypes);
        _specialTypeDatabase = new SpecialTypeDatabase(dataService.SpecialTypes);
        _regionDatabase = new RegionDatabase(dataService.Regions);
        _locationDatabase = new LocationDatabase(dataService.Locations);
        _lootDatabase = new LootDatabase(dataService.LootTables, dataService.LootPacks);
        _characterDatabase = new CharacterDatabase(dataService.Characters);
        _scenarioTypeDatabase = new ScenarioTypeDatabase(dataService.ScenarioTypes);
        _gearVisualDatabase = new GearVisualDatabase(dataService.GearVisuals);
        _gameConfiguration = dataService.GameConfiguration;
        _loadingTips = dataService.LoadingTips;
        _questDatabase = new QuestDatabase(dataService.Quests, dataService.QuestEntitiesData);
        _dailyBountiesDatabase = new DailyBountiesDatabase(dataService.DailyBountiesData);
        // Set last, so the flag is raised only after every database field has been assigned.
        _loaded = true;
    }

    public void Reset()
    {
        // Clears the loaded flag and all loaded data so the next LoadGameData call retrieves it
        // again. Account and players are dropped too, so SetUserProfile and SetPlayer must run
        // again afterwards.
        _loaded = false;
        _designConfiguration = null;
        _tileTypeDatabase = null;
        _specialTypeDatabase = null;
        _regionDatabase = null;
        _locationDatabase = null;
        _lootDatabase = null;
        _characterDatabase = null;
        _scenarioTypeDatabase = null;
        _gearVisualDatabase = null;
        _gameConfiguration = null;
        _loadingTips = null;
        _questDatabase = null;
        _dailyBountiesDatabase = null;
        _account = null;

        _currentPlayer = null;
        _aiPlayer = null;
    }

    /// <summary>
    /// Sets the player.
    /// </summary>
    /// <param name="player">Player.</param>
    public void SetPlayer(Player player)
    {
        // Every call also creates a fresh AI player and registers the data debug commands again.
        // The last line dereferences both the quest database and the player's progression, so
        // LoadGameData must have finished and player must not be null.
        _currentPlayer = player;
        _aiPlayer = new AIPlayer("AI");
        DebugCommands.RegisterDataCommands();
        _questDatabase.Progression = _currentPlayer.Progression;
    }
}
