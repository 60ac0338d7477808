/*
 * Collects gameplay, economy and session statistics and sends them as named events and
 * user-property updates to an analytics service, and writes some counters into the current
 * player's persisted tracking data. A lazily created singleton holds the session counters and the
 * per-encounter counters, and the game calls its On* hooks as things happen. Encounter hooks
 * expect OnEncounterStarted first, the in-fight hooks next and OnEncounterCompleted last.
 * Initialize must run before any event is sent, and OnDataLoaded before any achievement hook,
 * because both objects are dereferenced without checks. On quit or data load, a registered
 * messenger callback sends the session totals, advances the session count and saves the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.GST;
using Lorrorio.IAP;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

/// <summary>
/// Single shared instance. Most hooks read DataManager.Instance.CurrentPlayer and the analytics
/// service, so they need player data loaded and Initialize called.
/// </summary>
public class DataTracker
{
	private static DataTracker _instance;

	/// <summary>
	/// Ids of characters that levelled up or died in the current encounter. OnEncounterStarted
	/// replaces them with empty lists, and OnEncounterCompleted checks each active character
	/// against them.
	/// </summary>
	private List<string> _leveledUpCharacterIds = new List<string>();
	private List<string> _deadCharacterIds = new List<string>();

	/// <summary>
	/// Null means not initialized: IsInitialized tests it, Initialize creates it, and ResetTracking
	/// flushes and clears it.
	/// </summary>
	private SwrveService _swrveService;

	/// <summary>
	/// Created in OnDataLoaded; every hook that forwards to it needs that call first.
	/// </summary>
	private AchievementTracker _achievementTracker;

	// session statistics
	private float _timePlayedTimestamp;
	/// <summary>
	/// Session counters accumulate between ResetTracking calls and are reported in
	/// OnApplicationQuit. They are plain fields, so none of them is persisted.
	/// </summary>
	private int _nbEncounterSession;
	private int _nbMainEncounterSession;
	private int _nbSideEncounterSession;
	private int _nbDailyEncounterSession;
	private int _nbRandomEncounterSession;
	/// <summary>
	/// Counts completions whose result is not Victory.
	/// </summary>
	private int _nbEncounterLost;
	private int _nbEquipmentSwapSession;
	private int _nbGachaSession;
	private int _nbGachaNormal;
    private int _nbGachaPremium;
	private int _nbGachaReward;
	private int _nbIAPSession;
	private int _nbGiftClaimed;
	private int _nbBountiesCompleted;
	private int _nbBountiesClaimed;
	private int _nbSkillUpgradeSession;
	private int _nbForgeSession;
	/// <summary>
	/// Set by OnSessionStarted. It selects the loading-time key and decides whether the stored
	/// session count restarts at 1.
	/// </summary>
	private bool _isNew;
	private bool _boughtIAP;
	/// <summary>
	/// _dollarsSpent sums the parsed tracking prices. _timeInFight sums raw encounter durations in
	/// seconds and is capped only when reported.
	/// </summary>
	private float _dollarsSpent;
	private float _timeInFight;
    /// <summary>
    /// Counts OnEncounterLevelCap calls; reported as ReputationBlockedInstances.
    /// </summary>
    private int _nbEncounterLevelCap;

	// encounter statistics
	private int _nbPrefightMoves = 0;
	/// <summary>
	/// Set by OnPrefightOpened and must be non-null when OnPrefightClosed runs.
	/// </summary>
	private Encounter _prefightEncounter;
	private int _nbFightMoves;
	private int _nbChangedTarget;
	private int _nbCombos;
	private int _nbActions;
	private int _nbTurns;
	/// <summary>
	/// Together with _totalTilesLinked this gives the average chain length: 14 tiles over 4 links
	/// reports 3.5.
	/// </summary>
	private int _nbConnectionLinks;
	private int _nbCharacterDefeated;
	private int _nbOpponentsDefeated;
	private int _totalTilesLinked;
	/// <summary>
	/// Computed once per encounter against the crew in OnEncounterStarted, and reported both at
	/// start and at completion.
	/// </summary>
	private float _encounterDifficulty;
	private bool _isReplay;
	/// <summary>
	/// Keyed by character Name, not Id, and rebuilt from the active crew at each encounter start.
	/// </summary>
	private Dictionary<string, Attacks> _characterAttacks;

	/// <summary>
	/// Set by OnCheckBeforeGachaTransaction and read by the next OnGachaLootPack to mark the pull
	/// Success or Fail.
	/// </summary>
	private bool _hadEnoughCurrencyOnClick;
	private StoreLocation _location;
	private int _giftCountSession;
	private string _lootPackOptionId;

	/// <summary>
	/// Per-character counts of ability uses in one encounter. Because this is a struct, a value
	/// read from the dictionary is a copy, so changes must be stored back.
	/// </summary>
	private struct Attacks {
		public int nbActionsMelee;
		public int nbActionsRanged;
		public int nbActionsSpecial;
		public int nbActionsDefense;
	}

	/// <summary>
	/// Private constructor; instances come only from Instance.
	/// </summary>
	private DataTracker() {}

	/// <summary>
	/// Created on the first read and kept in the static field afterwards.
	/// </summary>
	public static DataTracker Instance {
		get {
			if(_instance == null) {
				_instance = new DataTracker();
			}
			return _instance;
		}
	}

	public bool IsInitialized {
		get {
			return _swrveService != null;
		}
	}

	/// <summary>
	/// Repeated calls do nothing until ResetTracking clears the service. The messenger registration
	/// routes SceneEvent messages to OnApplicationQuit.
	/// </summary>
	public void Initialize() {
		if(!IsInitialized) {
			_swrveService = new SwrveService();

			Messenger.Default.Register<SceneEvent>(this, OnApplicationQuit);
		}
	}

	/// <summary>
	/// False when not initialized; otherwise the service's own flag.
	/// </summary>
	public bool IsShowingDeepLink {
		get {
			if(!IsInitialized || _swrveService == null) {
				return false;
			}

			return _swrveService.IsShowingDeepLink;
		}
	}

	/// <summary>
	/// Unregisters, flushes pending events and drops the service, after which IsInitialized is
	/// false and the event hooks need Initialize again. The session counters below are zeroed;
	/// encounter counters are left for OnEncounterStarted to reset.
	/// </summary>
	public void ResetTracking() {
		if(_swrveService == null) {
			return;
		}

		Messenger.Default.Unregister<SceneEvent>(this, OnApplicationQuit);
		_swrveService.FlushToDisk();
		_swrveService.Uninitialize();
		_swrveService = null;

		// session statistics
		_nbEncounterSession = 0;
		_nbMainEncounterSession = 0;
		_nbSideEncounterSession = 0;
		_nbDailyEncounterSession = 0;
		_nbRandomEncounterSession = 0;
		_nbEncounterLost = 0;
		_nbEquipmentSwapSession = 0;
		_nbGachaSession = 0;
		_nbGachaNormal = 0;
		_nbGachaPremium = 0;
		_nbGachaReward = 0;
		_nbIAPSession = 0;
		_nbGiftClaimed = 0;
		_nbBountiesCompleted = 0;
		_nbBountiesClaimed = 0;
		_nbSkillUpgradeSession = 0;
		_nbForgeSession = 0;
		_isNew = false;
		_boughtIAP = false;
		_dollarsSpent = 0;
		_timeInFight = 0;
        _nbEncounterLevelCap = 0;
	}

	/// <summary>
	/// Builds a new achievement tracker on each call, replacing the previous one.
	/// </summary>
	public void OnDataLoaded() {
		_achievementTracker = new AchievementTracker();
	}

	/// <summary>
	/// Both download hooks send the status name under a Session event and need Initialize first.
	/// </summary>
	public void TrackFirstDownload(DownloadStatus status) {
		_swrveService.TrackNamedEvent(DesignCategory.Session, "DownloadFirstTimeUser", status.ToString());
	}

	public void TrackDownload(DownloadStatus status) {
		_swrveService.TrackNamedEvent(DesignCategory.Session, "Download", status.ToString());
	}

	/// <summary>
	/// Despite its name, this also runs on DataLoaded. It skips reporting when there is no player,
	/// no crew member or no gear. The crew check also keeps the Max over levels from running on an
	/// empty sequence, which would throw.
	/// </summary>
	private void OnApplicationQuit(SceneEvent sceneEvent) {
		if(sceneEvent.Type == SceneEventType.ApplicationQuit || sceneEvent.Type == SceneEventType.DataLoaded) {
			if(DataManager.Instance.CurrentPlayer == null || DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count() == 0 || DataManager.Instance.CurrentPlayer.Inventory.GearItems.Count() == 0) {
				return;
			}

            // Session activity counts; each key joins a category constant with the Count outcome.
            Dictionary<string, string> gameplayData = new Dictionary<string, string> {
                { DesignCategory.Encounter + DesignOutcome.Count, _nbEncounterSession.ToString() },
                { DesignSubCategory.EquipItem + DesignOutcome.Count, _nbEquipmentSwapSession.ToString() },
                { DesignSubCategory.GachaPack + DesignOutcome.Count, _nbGachaSession.ToString() },
                { DesignCategory.Purchase + DesignOutcome.Count, _nbIAPSession.ToString() },
                { DesignCategory.Forge + DesignOutcome.Count, _nbForgeSession.ToString() }
            };

			_swrveService.TrackNamedEvent(DesignCategory.Session, DesignOutcome.End, gameplayData);

            // These user properties recount gear and crew by rarity on every call, so they
            // describe the inventory at this moment rather than what changed.
            Dictionary<string, string> userData = new Dictionary<string, string> {
                { "weapon.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Count().ToString() },
                { "character.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count().ToString() },
                { "Weapon_Common.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Common).Count().ToString() },
                { "Weapon_Uncommon.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Uncommon).Count().ToString() },
                { "Weapon_Rare.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Rare).Count().ToString() },
                { "Weapon_Epic.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Epic).Count().ToString() },
                { "Weapon_Legendary.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Legendary).Count().ToString() },
                { "Weapon_Unique.count", DataManager.Instance.CurrentPlayer.Inventory.GearItems.Where(g => g.Rarity == RarityLevel.Unique).Count().ToString() },
                { "Character_Common.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Common).Count().ToString() },
                { "Character_Uncommon.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Uncommon).Count().ToString() },
                { "Character_Rare.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Rare).Count().ToString() },
                { "Character_Epic.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Epic).Count().ToString() },
                { "Character_Legendary.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Legendary).Count().ToString() },
                { "Character_Unique.count", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Where(g => g.Rarity == RarityLevel.Unique).Count().ToString() },
                { "Character.top_lvl", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Select(c => c.Level).Max().ToString() },
                { "encounters_completed", DataManager.Instance.CurrentPlayer.Tracking.NbEncountersCompleted.ToString() }
            };

			_swrveService.UserUpdate(userData);

			// A new player restarts the stored count at 1; otherwise the stored count is used. The
			// count is then saved incremented, so a player with stored 2 is reported as the second
			// session and saved as 3.
			int currentSession = 1;
			if(_isNew) {
				DataManager.Instance.CurrentPlayer.Tracking.SessionCount = currentSession;
			}
			else {
				currentSession = DataManager.Instance.CurrentPlayer.Tracking.SessionCount;
			}

			// Funnel events are sent only for sessions 1 to 4. Duration is real time since startup
			// capped at 3600 seconds, and fight time is capped at 3000, so 4000 s played reports
			// 3600.
			if(currentSession > 0 && currentSession < 5) {
				float duration = Mathf.Min(3600.0f, Time.realtimeSinceStartup);
				float durationInFight = Mathf.Min(3000.0f, _timeInFight);
                Dictionary<string, string> sessionData = new Dictionary<string, string> {
                    { "Duration", duration.ToString() },
                    { "BoughtIAP", _boughtIAP ? YN.Yes : YN.No },
                    { "DollarsSpent", _dollarsSpent.ToString() },
                    { "TutorialCompleted", DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(0)
                        ? YN.Yes
                        : YN.No },
                    { "DurationInFight", durationInFight.ToString() },
                    { "EncountersFinished", _nbEncounterSession.ToString() },
                    { "NbCharacterOwned", DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count().ToString() },
                    { "MainStoryFinished", _nbMainEncounterSession.ToString() },
                    { "SideQuestFinished", _nbSideEncounterSession.ToString() },
                    { "DailyQuestFinished", _nbDailyEncounterSession.ToString() },
                    { "RandomEncountersFinished", _nbRandomEncounterSession.ToString() },
                    { "LostEncounters", _nbEncounterLost.ToString() },
					{ "ReputationBlockedInstances", _nbEncounterLevelCap.ToString() },

                    { "CollectedGifts", _nbGiftClaimed.ToString() },
                    { "BountiesCompleted", _nbBountiesCompleted.ToString() },
                    { "BountiesCollected", _nbBountiesClaimed.ToString() },
                    { "PremiumGacha", _nbGachaPremium.ToString() },
                    { "NormalGacha", _nbGachaNormal.ToString() },
                    { "RewardGacha", _nbGachaReward.ToString() },
                    { "SkillUpgrades", _nbSkillUpgradeSession.ToString() },
                    { "ForgeUses", _nbForgeSession.ToString() }
                };


				// Given the 1 to 4 range above, only session 4 reaches the final else branch.
				string trackingValue;
                if(currentSession == 1) {
					trackingValue = "01_FirstSession";
				}
				else if(currentSession == 2) {
					trackingValue = "02_SecondSession";
				}
				else if(currentSession == 3) {
					trackingValue = "03_ThirdSession";
				} else {
                    trackingValue = "04_FourthSession";
                }
                _swrveService.TrackNamedEvent(DesignCategory.Session, trackingValue, sessionData);
			}
			_swrveService.FlushToDisk();
			// The count advances even when no funnel event was sent: a stored 7 becomes 8.
			DataManager.Instance.CurrentPlayer.Tracking.SessionCount = ++currentSession;

			// Saves the whole player so the new session count persists.
			ServiceLocator.Get<ISaveGameService>().SavePlayer();
		}
	}

	/// <summary>
	/// Finalizer that removes every messenger registration of this object.
	/// </summary>
	~DataTracker() {
		Messenger.Default.Unregister(this);
	}

	/// <summary>
	/// Must run before OnLoadingComplete and OnApplicationQuit read _isNew. The first-login funnel
	/// step fires only while no tutorial is completed, and OnTutorialFunnelStep sends it at most
	/// once per player.
	/// </summary>
	public void OnSessionStarted(bool isNew, AppLaunchMethod method) {
		if(DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Count == 0) {
			OnTutorialFunnelStep("Tuto.0.AppStart.a.FirstLogin");
		}

		_isNew = isNew;
		if(isNew) {
			// Only new installs report system language and country.
			_swrveService.TrackNamedEvent(DesignCategory.Session, DesignSubCategory.Language, Application.systemLanguage.ToString());
			_swrveService.TrackNamedEvent(DesignCategory.Session, "Country", new Dictionary<string, string> { { "Country", LocalizationHelper.GetCountry() } });
		}
	}

	/// <summary>
	/// The key is the Duration constant plus Session1 for a new player, or plus AllSession
	/// otherwise; the value is the given seconds.
	/// </summary>
	public void OnLoadingComplete(float timeSinceStartup) {
        string name = _isNew
            ? DesignSubCategory.Duration + "Session1"
            : DesignSubCategory.Duration + "AllSession";
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add(name, timeSinceStartup.ToString());
		_swrveService.TrackNamedEvent(DesignCategory.Session, DesignSubCategory.Loading, data);
	}

	/// <summary>
	/// This funnel step is sent only before any tutorial completes, and at most once per player.
	/// </summary>
	public void OnLoadingTapToContinue() {
		if(DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Count == 0) {
			OnTutorialFunnelStep("Tuto.0.AppStart.b.Tap_to_continue");
		}
	}

	public void OnFacebookLoginTapped(FacebookLocation location) {
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("Location", location.ToString());

		_swrveService.TrackNamedEvent(DesignCategory.Social, "Connect_to_FB_tap", data);
	}

	/// <summary>
	/// Every login increments the persisted count of sessions since the last reminder, and the
	/// login type is stored as a user property.
	/// </summary>
	public void OnPlayerLogin(Platform loginType) {
		Player player = DataManager.Instance.CurrentPlayer;
		player.Tracking.SessionCountSinceLastFacebookReminder++;

		if(loginType == Platform.Facebook) {
			_swrveService.UserUpdate(new Dictionary<string, string> { { "LoginType", FirstDimensions.Facebook.ToString() } });
		}
		else {
			_swrveService.UserUpdate(new Dictionary<string, string> { { "LoginType", FirstDimensions.Guest.ToString() } });
		}
	}

	/// <summary>
	/// The event name is the given name plus _tap; the payload records which main menu was active
	/// before it.
	/// </summary>
	public void OnOpenMenuPopup(string name) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "PreviousMenu", UIMainMenuComponent.ActiveMenu.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.UI, name + "_tap", data);
	}

	public void OnOpenMenu(MenuType menu) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "PreviousMenu", UIMainMenuComponent.ActiveMenu.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.UI, menu.ToString() + "_tap", data);
	}

	/// <summary>
	/// The event name joins QuestNavigator with the quest type's tracking name, so a random quest
	/// gives QuestNavigatorBonus.
	/// </summary>
	public void OnOpenQuestNavigator(QuestType type, bool available) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "Available", available ? YN.Yes : YN.No } };
        _swrveService.TrackNamedEvent(DesignCategory.UI, "QuestNavigator" + GetQuestTypeTrackingName(type), data);
	}

	public void OnAchievementOpened() {
		_swrveService.TrackNamedEvent(DesignCategory.UI, "Achievements");
	}

	/// <summary>
	/// Starts a prefight move count. OnPrefightCharacterMoved increments it, and OnPrefightClosed
	/// reports it with the stored encounter.
	/// </summary>
	public void OnPrefightOpened(Encounter encounter) {
		_nbPrefightMoves = 0;
		_prefightEncounter = encounter;
	}

	public void OnPrefightCharacterMoved() {
		_nbPrefightMoves++;
	}

	/// <summary>
	/// Sends two events for the stored encounter: the closing action with the encounter name, then
	/// the move count. Needs OnPrefightOpened first.
	/// </summary>
	public void OnPrefightClosed(string action) {
		Dictionary<string, string> dataName = new Dictionary<string, string> { { DesignSubCategory.Name, _prefightEncounter.Name } };
		_swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignCategory.Prefight, action, GetQuestTypeTrackingName(_prefightEncounter.Type), dataName);

		Dictionary<string, string> dataMoves = new Dictionary<string, string> { { DesignSubCategory.Moves + DesignOutcome.Count, _nbPrefightMoves.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignCategory.Prefight, DesignSubCategory.Moves, GetQuestTypeTrackingName(_prefightEncounter.Type), dataMoves);
	}

    /// <summary>
    /// Counted for the session funnel and reported with chapter data from AddChapterEncounter.
    /// </summary>
    public void OnEncounterLevelCap(Encounter encounter) {
        _nbEncounterLevelCap++;

        Dictionary<string, string> dataType = new Dictionary<string, string>();
        AddChapterEncounter(encounter, dataType);

        _swrveService.TrackNamedEvent(DesignSubCategory.Messages, "ImproveReputation", dataType);
    }

	/// <summary>
	/// Resets the per-encounter counters and lists. Must precede the in-fight hooks and
	/// OnEncounterCompleted, which index _characterAttacks by character name. An encounter already
	/// in the CompletedReplayable state is flagged as a replay.
	/// </summary>
	public void OnEncounterStarted(Encounter encounter) {

		_nbFightMoves = 0;
		_nbChangedTarget = 0;
		_nbCombos = 0;
		_nbActions = 0;
		_nbTurns = 0;
		_nbConnectionLinks = 0;
		_nbCharacterDefeated = 0;
		_nbOpponentsDefeated = 0;
		_totalTilesLinked = 0;
		_isReplay = encounter.State == EncounterState.CompletedReplayable;

		_characterAttacks = new Dictionary<string, Attacks>();
		// One entry per active character. The indexer overwrites, so two active characters sharing
		// a name share one entry.
		foreach(Character character in DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters) {
			_characterAttacks[character.Name] = new Attacks();
		}

		_leveledUpCharacterIds = new List<string>();
		_deadCharacterIds = new List<string>();

		// Party power in the payload is the sum of TotalPOW over the active characters.
		_encounterDifficulty = encounter.GetBattleDifficultyAgainstCrew(DataManager.Instance.CurrentPlayer.Crew);
		Dictionary<string, string> paylaod = new Dictionary<string, string> {
            { "BattleDifficulty", _encounterDifficulty.ToString() },
            { "PartyPower", DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Sum(c => c.TotalPOW).ToString() }
        };
        _swrveService.TrackNamedEvent(DesignCategory.Encounter, GetQuestTypeTrackingName(encounter.Type), ShortEncounterName(encounter.Name), DesignOutcome.Start, paylaod);

		_achievementTracker.OnEncounterStarted(encounter);
	}

	public void OnInGameCharacterMove() {
		_nbFightMoves++;
	}

	public void ChangedTarget() {
		_nbChangedTarget++;
	}

	/// <summary>
	/// _nbActions counts calls, and the achievement tracker receives the running total, 1 on the
	/// first call.
	/// </summary>
	public void OnActionEnd(int nbActions) {
		_nbActions++;
		_achievementTracker.OnActionEnd(_nbActions);
	}

	/// <summary>
	/// The reported turn count is this counter plus one.
	/// </summary>
	public void OnTurnEnd() {
		_achievementTracker.OnTurnEnd();
		_nbTurns++;
	}

	/// <summary>
	/// Pre-increment, so the tracker sees 1 for the first defeated opponent.
	/// </summary>
	public void OnOpponentDefeated() {
		++_nbOpponentsDefeated;
		_achievementTracker.OnOpponentDefeated(_nbOpponentsDefeated);
	}

	public void OnCharacterLevelUp(Character character) {
		_leveledUpCharacterIds.Add(character.Id);
		_achievementTracker.OnCharacterLevelUp(character);
	}

	public void OnAttack(bool isMelee) {
		_achievementTracker.OnAttack(isMelee);
	}

	public void OnPlayerProfileReceived() {
		_achievementTracker.OnReceivedPlayerProfile();
	}

	/// <summary>
	/// Increments the persisted focus-action count and notifies the achievement tracker.
	/// </summary>
	public void OnFocusAction(TileType type) {
		DataManager.Instance.CurrentPlayer.Tracking.NbFocusActions += 1;
		_achievementTracker.OnFocusAction();
	}

	/// <summary>
	/// Each connection adds its Force to the tile total and one use to its character's bucket by
	/// ability type, with Faction abilities counted in the defense field. The character must have
	/// been active at OnEncounterStarted, because the dictionary indexer throws for a missing name.
	/// Ability types outside the four cases change nothing.
	/// </summary>
	public void OnConnectionLink(ComboInfo comboInfo) {
		++_nbConnectionLinks;
		foreach(ConnectionInfo connection in comboInfo.Connections) {
			_totalTilesLinked += connection.Force;
			Attacks attacks = _characterAttacks[connection.CharacterComponent.Character.Name];
			switch(connection.Type.AbilityType) {
				case AbilityType.AttackMelee :
					attacks.nbActionsMelee++;
					break;
				case AbilityType.AttackRanged :
					attacks.nbActionsRanged++;
					break;
				case AbilityType.Special :
					attacks.nbActionsSpecial++;
					break;
				case AbilityType.Faction :
						attacks.nbActionsDefense++;
					break;
			}
			_characterAttacks[connection.CharacterComponent.Character.Name] = attacks; // C# is not JS :( 
		}
	}

	/// <summary>
	/// The persisted combo count, the achievement tracker and the per-encounter combo total each
	/// move by one per call.
	/// </summary>
	public void OnCombo(ComboInfo comboInfo) {
		DataManager.Instance.CurrentPlayer.Tracking.NbComboActions++;
		_achievementTracker.OnCombo(comboInfo);
		_nbCombos++;
	}

	/// <summary>
	/// Ids collected here decide each character's Died flag at completion.
	/// </summary>
	public void OnCharacterDeath(Character character) {
		_nbCharacterDefeated++;
		_deadCharacterIds.Add(character.Id);
	}

	/// <summary>
	/// Sends per-character fight info, an outcome summary, a chapter event, a completion summary
	/// with clamped duration and a detailed per-type event. It then updates the player level and,
	/// on rank-up, the rank names. Needs OnEncounterStarted for the same encounter first.
	/// </summary>
	public void OnEncounterCompleted(EncounterCompletedResult result, EncounterStatus status) {
		Player player = DataManager.Instance.CurrentPlayer;
		// The raw duration accumulates for the session; only the copies sent below are clamped.
		_timeInFight += (float)result.Duration.TotalSeconds;

		// Main, Side, Daily and Random have their own session counters; any other type counts only
		// in the overall total.
		if(result.Encounter.Type == QuestType.Main) {
			_nbMainEncounterSession++;
		}
		else if(result.Encounter.Type == QuestType.Side) {
			_nbSideEncounterSession++;
		}
		else if(result.Encounter.Type == QuestType.Daily) {
			_nbDailyEncounterSession++;
		}
		else if(result.Encounter.Type == QuestType.Random) {
			_nbRandomEncounterSession++;
		}

		_nbEncounterSession++;

		// Only victories update the persisted completion counts and reach the achievement tracker;
		// any other result counts as a loss.
		if(result.Victory == GameResult.Victory) {
			if(result.Encounter.Type == QuestType.Main) {
				Dictionary<string, string> userData = new Dictionary<string, string> { { "encounter.last_main_mission_completed", ShortEncounterName(result.Encounter.Name) } };
				_swrveService.UserUpdate(userData);
			}
			player.Tracking.NbEncountersCompleted++;

			if(result.Encounter.Type == QuestType.Random) {
				player.Tracking.NbRandomEncounters++;
			}
			else if(result.Encounter.Type == QuestType.Main && DataManager.Instance.QuestDatabase.MainQuestEncounter != null) {
				player.Tracking.LastMainEncounterId = DataManager.Instance.QuestDatabase.MainQuestEncounter.Name;
			}

			_achievementTracker.OnEncounterCompleted(result, GameResult.Victory);
		}
		else {
			_nbEncounterLost++;
		}

		// Clamped to 30..240 seconds: 12 s reports 30, 95 s reports 95 and 500 s reports 240.
		float duration = Mathf.Max(30.0f, Mathf.Min(240.0f, (float)result.Duration.TotalSeconds));

		// One FightInfo event per active character, with its attack counts and Died flag. It adds
		// the new level if the character levelled up, and the quest type if it died.
		foreach(Character character in player.Crew.ActiveCharacters) {
			bool diedThisFight = _deadCharacterIds.Contains(character.Id);
			bool leveledUp = _leveledUpCharacterIds.Contains(character.Id);
			Attacks attacks = _characterAttacks[character.Name];
			Dictionary<string, string> characterData = new Dictionary<string, string> {
				{ AbilityType.AttackMelee.ToString(), attacks.nbActionsMelee.ToString() },
				{ AbilityType.AttackRanged.ToString(), attacks.nbActionsRanged.ToString() },
				{ AbilityType.Faction.ToString(), attacks.nbActionsDefense.ToString() },
				{ AbilityType.Special.ToString(), attacks.nbActionsSpecial.ToString() },
				{ DesignOutcome.Died, diedThisFight ? YN.Yes : YN.No }
			};
			if(leveledUp) {
				characterData.Add(DesignOutcome.LevelUp, character.Level.ToString());
			}
			if(diedThisFight) {
				characterData.Add("DiedInType", GetQuestTypeTrackingName(result.Encounter.Type));
			}
			_swrveService.TrackNamedEvent(DesignCategory.Character, character.Name, "FightInfo", characterData);
		}

		// Abandoned overrides the result: the outcome is Quit, otherwise the GameResult name such
		// as Victory.
		string outcome = status == EncounterStatus.Abandoned
			? "Quit"
			: result.Victory.ToString();

		Dictionary<string, string> dataSummary = new Dictionary<string, string> { { DesignSubCategory.Type, GetQuestTypeTrackingName(result.Encounter.Type) } };
		_swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignSubCategory.Summary, outcome, dataSummary);

		// The third underscore field of the encounter name, or Undefined.
		string chapter = GetChapter(result.Encounter.Name);
		string action = String.Format("{0}_{1}", GetQuestTypeTrackingName(result.Encounter.Type), outcome);
		Dictionary<string, string> data = new Dictionary<string, string>();
		AddChapterEncounter(result.Encounter, data);
		_swrveService.TrackNamedEvent(DesignCategory.Encounter, action, data);

		Dictionary<string, string> dataCompleted = new Dictionary<string, string> {
			{ DesignOutcome.Outcome, outcome },
			{ DesignSubCategory.Duration, duration.ToString() },
			{ DesignSubCategory.Duration + chapter, duration.ToString() }
		};
		// Side encounters also carry the chapter under the Name key.
		if(result.Encounter.Type == QuestType.Side) {
			dataCompleted.Add(DesignSubCategory.Name, chapter);
		}
		_swrveService.TrackNamedEvent(DesignCategory.Encounter, DesignSubCategory.Summary, String.Format("Completed_{0}", GetQuestTypeTrackingName(result.Encounter.Type)), dataCompleted);

		// Side encounters add a key built from the tier and the outcome that holds the short name,
		// and use type_chapter as the action; other types use the short name as the action.
		// ChainLengthAvg divides as float, so with zero links it reports NaN instead of throwing.
		if(result.Encounter.Type == QuestType.Side) {
			Dictionary<string, string> dataSide = new Dictionary<string, string> {
				{ String.Format("Tier{0}{1}", DataManager.Instance.QuestDatabase.GetTierForEncounter(result.Encounter), outcome), ShortEncounterName(result.Encounter.Name) },
				{ DesignSubCategory.ChainLengthAvg, ((float)_totalTilesLinked / _nbConnectionLinks).ToString() },
				{ DesignSubCategory.Difficulty, _encounterDifficulty.ToString() },
				{ DesignSubCategory.Result, outcome },
				{ DesignSubCategory.ChangedTarget, _nbChangedTarget > 0 ? YN.Yes : YN.No },
				{ DesignSubCategory.Combos, _nbCombos.ToString() },
				{ DesignSubCategory.SpecialTilesSoftCurrency, result.NbGoldTiles.ToString() },
				{ DesignSubCategory.SpecialTilesHardCurrency, result.NbStoneTiles.ToString() },
				{ DesignSubCategory.SpecialTilesHealing, result.NbHealingTiles.ToString() },
				{ DesignSubCategory.SpecialTilesExtraTurn, result.NbActionTiles.ToString() },
				{ DesignSubCategory.Turns, (_nbTurns + 1).ToString() },
				{ DesignSubCategory.Duration, duration.ToString() },
				{ DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString() },
				{ DesignSubCategory.ReputationEarned, result.Rewards.ReputationReward == null ? "0" : result.Rewards.ReputationReward.Reputation.ToString() },
				{ DesignCategory.Character + DesignOutcome.Died, _nbCharacterDefeated.ToString() },
				{ DesignCategory.Character + DesignOutcome.Count, player.Crew.ActiveCharacters.Count().ToString() },
				{ DesignSubCategory.Replay, _isReplay ? YN.Yes : YN.No },
			};
			string type = GetQuestTypeTrackingName(result.Encounter.Type);
			string sideAction = String.Format("{0}_{1}", type, GetChapter(result.Encounter.Name));
			_swrveService.TrackNamedEvent(DesignCategory.Encounter, type, sideAction, dataSide);
		}
		else {
			Dictionary<string, string> dataOthers = new Dictionary<string, string> {
				{ DesignSubCategory.ChainLengthAvg, ((float)_totalTilesLinked / _nbConnectionLinks).ToString() },
				{ DesignSubCategory.Difficulty, _encounterDifficulty.ToString() },
				{ DesignSubCategory.Result, outcome },
				{ DesignSubCategory.ChangedTarget, _nbChangedTarget > 0 ? YN.Yes : YN.No },
				{ DesignSubCategory.Combos, _nbCombos.ToString() },
				{ DesignSubCategory.SpecialTilesSoftCurrency, result.NbGoldTiles.ToString() },
				{ DesignSubCategory.SpecialTilesHardCurrency, result.NbStoneTiles.ToString() },
				{ DesignSubCategory.SpecialTilesHealing, result.NbHealingTiles.ToString() },
				{ DesignSubCategory.SpecialTilesExtraTurn, result.NbActionTiles.ToString() },
				{ DesignSubCategory.Turns, (_nbTurns + 1).ToString() },
				{ DesignSubCategory.Duration, duration.ToString() },
				{ DesignSubCategory.PlayerLevel, DataManager.Instance.CurrentPlayer.Progression.Rank.ToString() },
				{ DesignSubCategory.ReputationEarned, result.Rewards.ReputationReward == null ? "0" : result.Rewards.ReputationReward.Reputation.ToString() },
				{ DesignCategory.Character + DesignOutcome.Died, _nbCharacterDefeated.ToString() },
				{ DesignCategory.Character + DesignOutcome.Count, player.Crew.ActiveCharacters.Count().ToString() },
				{ DesignSubCategory.Replay, _isReplay ? YN.Yes : YN.No },
			};
			_swrveService.TrackNamedEvent(DesignCategory.Encounter, GetQuestTypeTrackingName(result.Encounter.Type), ShortEncounterName(result.Encounter.Name), dataOthers);
		}

		Dictionary<string, string> dataPlayerLevel = new Dictionary<string, string> { { "gameplay.playerlevel", DataManager.Instance.CurrentPlayer.Progression.Rank.ToString() } };
		// The player level is pushed after every completion, rank-up or not.
		_swrveService.UserUpdate(dataPlayerLevel);

		// Rank is 1-based against the zero-based Ranks list. Rank 3 reads Ranks[2] for the current
		// name and Ranks[3] for the next; at the last rank the next name is ---.
		if(result.PlayerReputationRankUp) {
			int rank = DataManager.Instance.CurrentPlayer.Progression.Rank;
			_swrveService.UserUpdate(new Dictionary<string, string> { { "Level", rank.ToString() } });

			string rankName = Localization.GetString(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[rank - 1].Localization.Name);
			_swrveService.UserUpdate(new Dictionary<string, string> { { "Current_Rank_Name", rankName } });

			string nextRankName = "---";
			if(rank < DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Count) {
				nextRankName = Localization.GetString(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[rank].Localization.Name);
			}
			_swrveService.UserUpdate(new Dictionary<string, string> { { "Next_Rank_Name", nextRankName } });

			_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.PlayerLevel + "Up", new Dictionary<string, string> { { "NewRank", DataManager.Instance.CurrentPlayer.Progression.Rank.ToString() } });
		}
	}

	/// <summary>
	/// Adds chapter fields by quest type. Main encounters use their own chapter. Side and random
	/// encounters use the chapter of the player's current main encounter, or C4 when none is set.
	/// Daily and other types add nothing.
	/// </summary>
	private void AddChapterEncounter(Encounter encounter, Dictionary<string, string> payload) {
		string encounterName = ShortEncounterName(encounter.Name);
		string chapter = GetChapter(encounter.Name);

		string crewChapter = "C4";
		if (DataManager.Instance.QuestDatabase.MainQuestEncounter != null) {
			crewChapter = GetChapter(DataManager.Instance.QuestDatabase.MainQuestEncounter.Name);
		}

		if (encounter.Type == QuestType.Main) {
			payload.Add(DesignSubCategory.Chapter, chapter);
			payload.Add(String.Format("{0}_{1}", chapter, DesignSubCategory.Name), encounterName);
		}
		else if (encounter.Type == QuestType.Side) {
			payload.Add(DesignSubCategory.Chapter, crewChapter);
			payload.Add(DesignSubCategory.SideQuestFamily, chapter);
			payload.Add(chapter, encounterName);
		}
		else if (encounter.Type == QuestType.Random) {
			payload.Add(DesignSubCategory.Chapter, crewChapter);
		}
	}

	/// <summary>
	/// Splits on underscores and returns the third field: A_B_C_D gives C, and A_B gives Undefined.
	/// </summary>
	private string GetChapter(string encounterName) {
		string[] encounterData = encounterName.Split('_');
		string chapter = "Undefined";
		if (encounterData.Length > 2) {
			chapter = encounterData[2];
		}
		return chapter;
	}

	/// <summary>
	/// Random reports as Bonus and Side as Special; every other type reports by its enum name.
	/// </summary>
	private string GetQuestTypeTrackingName(QuestType type) {
		if (type == QuestType.Random) {
			return "Bonus";
		}

		if (type == QuestType.Side) {
			return "Special";
		}

		return type.ToString();
	}

	/// <summary>
	/// Counted only for the session total.
	/// </summary>
	public void OnEquipmentModification() {
		_nbEquipmentSwapSession++;
	}

	public void OnEquipBest(Character character) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, DesignSubCategory.EquipBest, data);
	}

	public void OnTapWeaponType(Character character, GearType type) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "Tap" + type.ToString(), data);
	}

	public void OnSwitchWeapon(Character character, GearType type) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "Switch" + type.ToString(), data);
	}

	/// <summary>
	/// Adds to the session skill-upgrade count and reports the character, skill type and new level.
	/// </summary>
	public void OnSkillUpgrade(Character character, AbilityType type, int level) {
		_nbSkillUpgradeSession++;
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name }, { "SkillType", type.ToString() }, { "SkillLevel", level.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "SkillLevelUp", data);
	}

	public void OnRarityLevelUp(Character character) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, character.Name }, { "NewRarityLevel", character.Rarity.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "RarityLevelUp", data);
	}

	public void OnGearSet(Character character) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "CharacterName", character.Name }, { "NewGearSetLevel", character.GearSetLevel.ToString() } };
		_swrveService.TrackNamedEvent(DesignCategory.CharacterScreen, "GearSetUpgrade", data);
	}


	public void OnEnterBountyScreen(bool hasNotifier) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "BadgeActive", hasNotifier ? YN.Yes : YN.No } };
		_swrveService.TrackNamedEvent(DesignCategory.UI, "DailyBounties", data);
	}

	/// <summary>
	/// Only the session count changes; claims are counted separately in OnBountyClaimed.
	/// </summary>
	public void OnBountyCompleted(DailyBounty bounty) {
		_nbBountiesCompleted++;
	}

	/// <summary>
	/// Reports the bounty's short type name, then counts the claim for the session.
	/// </summary>
	public void OnBountyClaimed(DailyBounty bounty) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, GetBountyName(bounty) } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, "DailyBountiesCollected", data);

		_nbBountiesClaimed++;
	}

	/// <summary>
	/// Strips DailyBounty, Type, Data and underscores from the bounty type's class name wherever
	/// they occur, so a class named DailyBountyWinTypeData gives Win.
	/// </summary>
	private string GetBountyName(DailyBounty bounty) {
		return bounty.DailyBountyType.GetType().Name.Replace("DailyBounty", string.Empty).Replace("Type", string.Empty).Replace("Data", string.Empty).Replace("_", string.Empty);
	}

	/// <summary>
	/// Must precede OnGachaLootPack for the same pull; a free pull counts as having enough
	/// currency.
	/// </summary>
	public void OnCheckBeforeGachaTransaction(Currency cost, bool isFree) {
		_hadEnoughCurrencyOnClick = isFree ? true : DataManager.Instance.CurrentPlayer.Inventory.HasCurrency(cost);
	}

	/// <summary>
	/// First throws if no non-deprecated main quest exists. The event is sent only when the stored
	/// last main encounter id names an encounter of that quest.
	/// </summary>
	public void OnInventoryFull() {
		Quest mainQuest = DataManager.Instance.QuestDatabase.Quests.First(q => (!q.Deprecated && q.Type == QuestType.Main));
		Encounter lastMainUnlockedEncounter = mainQuest.Encounters.FirstOrDefault(e => e.Name == DataManager.Instance.CurrentPlayer.Tracking.LastMainEncounterId);

		if (lastMainUnlockedEncounter != null) {
			Dictionary<string, string> data = new Dictionary<string, string>();
			AddChapterEncounter(lastMainUnlockedEncounter, data);
			_swrveService.TrackNamedEvent(DesignSubCategory.Messages, "InventoryFull", data);
		}
	}

	/// <summary>
	/// Increments the persisted per-pack count, starting an unseen pack at 1, and mirrors it as the
	/// pack's Collected user property. It then reports the pull with the Success or Fail flag
	/// captured earlier by OnCheckBeforeGachaTransaction.
	/// </summary>
	public void OnGachaLootPack(LootPack pack, LootPackOption option, bool expectedFree) {
		_nbGachaSession++;

        if (DataManager.Instance.CurrentPlayer.Tracking.PurchaseCountPerPack.ContainsKey(pack.Name)) {
            DataManager.Instance.CurrentPlayer.Tracking.PurchaseCountPerPack[pack.Name] += 1;
        }
        else {
            DataManager.Instance.CurrentPlayer.Tracking.PurchaseCountPerPack.Add(pack.Name, 1);
        }

		_swrveService.UserUpdate(new Dictionary<string, string> { { (pack.Name + ".Collected"), DataManager.Instance.CurrentPlayer.Tracking.PurchaseCountPerPack[pack.Name].ToString() } });

		if (pack.LootCategory == LootCategory.Normal) {
			_nbGachaNormal++;
		}
        if (pack.LootCategory == LootCategory.Premium) {
            _nbGachaPremium++;
        }
        if (pack.LootCategory == LootCategory.Reward) {
			_nbGachaReward++;
		}

		// Pulls expected to be free report as Free instead of the loot category.
		string type = expectedFree ? "Free" : pack.LootCategory.ToString();

		Dictionary<string, string> data = new Dictionary<string, string> {
			{ DesignOutcome.Outcome, _hadEnoughCurrencyOnClick ? DesignOutcome.Success : DesignOutcome.Fail },
			{ "Multiplier", option.Reward.Count.ToString() },
		};
		// The option's position is its index among the default options. If absent there, its index
		// among re-engagement options is used, set to 0 if it is the special option. The key is
		// Multiplier plus index plus one: the second default option gives Multiplier2, the special
		// option Multiplier1, and an unknown option adds no key.
		int optionIndex = pack.DefaultOptionIds.FindIndex(optionId => optionId == option.Id);
		if (optionIndex == -1) {
			optionIndex = pack.ReengagementOptionIds.FindIndex(optionId => optionId == option.Id);
			if (pack.SpecialOptionId == option.Id) {
				optionIndex = 0;
			}
		}
		if (optionIndex != -1) {
			data.Add(string.Format("Multiplier{0}", optionIndex + 1), _hadEnoughCurrencyOnClick ? DesignOutcome.Success : DesignOutcome.Fail);
		}
		_swrveService.TrackNamedEvent(DesignCategory.Gacha, type, pack.Name, data);
	}

	/// <summary>
	/// Duplicate means the crew already has the character. Unlock means its shards are ready for an
	/// upgrade while it is not in the crew. Resets the persisted count of loots since the last
	/// character.
	/// </summary>
	public void OnGachaLoot(CharacterShards characterShards, LootPack pack, LootPackOption option) {
		string packName = GetLootPackTableTrackingName(pack, option);
		bool duplicate = DataManager.Instance.CurrentPlayer.Crew.HasCharacter(characterShards.Character);
		bool unlock = characterShards.Character.IsReadyToShardUpgrade() && !characterShards.Character.InCrew;

		OnGachaLoot(packName, characterShards.Character.Name, "Hero", characterShards.Character.Rarity, duplicate, unlock);

		DataManager.Instance.CurrentPlayer.Tracking.NbGachaLootSinceLastCharacter = 0;
	}

	/// <summary>
	/// Duplicate means the inventory already holds gear of the same weapon type and rarity. No
	/// unlock flag is passed, so the gear events carry No. Adds one to the loots since the last
	/// character.
	/// </summary>
	public void OnGachaLoot(Gear gear, LootPack pack, LootPackOption option) {
		string packName = GetLootPackTableTrackingName(pack, option);
		bool duplicate = DataManager.Instance.CurrentPlayer.Inventory.GearItems.Any(g => g.WeaponTypeId == gear.WeaponType.Id && g.Rarity == gear.RarityLevel);

		OnGachaLoot(packName, gear.WeaponType.Name, LootType.Gear.ToString(), gear.RarityLevel, duplicate);

		DataManager.Instance.CurrentPlayer.Tracking.NbGachaLootSinceLastCharacter += 1;
	}

	/// <summary>
	/// Updates the persisted loot counters, with Rare and Epic both counted as epic loot. It then
	/// sends three GachaResult events: one under Any plus the type with every field, one named by
	/// type and numbered rarity, and one named by the item.
	/// </summary>
	private void OnGachaLoot(string packName, string name, string type, RarityLevel rarity, bool duplicate, bool unlock = false) {
		DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot++;
		if (rarity == RarityLevel.Common) {
			DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot++;
		}

		if (rarity == RarityLevel.Legendary) {
			DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot++;
		}

		if (rarity == RarityLevel.Rare || rarity == RarityLevel.Epic) {
			DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot++;
		}

		string anyTypeName = String.Format("Any{0}", type);
		string duplicateFlag = duplicate ? YN.Yes : YN.No;
		string unlockFlag = unlock ? YN.Yes : YN.No;
		Dictionary<string, string> data = new Dictionary<string, string> {
			{ DesignSubCategory.Name, name },
			{ DesignSubCategory.Rarity, rarity.ToString() },
			{ DesignSubCategory.Duplicate, duplicateFlag },
			{ rarity.ToString(), name },
			{ DesignOutcome.Unlock, unlockFlag },
			{ DesignSubCategory.GachaPack, packName },
		};
		_swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, anyTypeName, data);

		Dictionary<string, string> data1 = new Dictionary<string, string> {
			{ DesignSubCategory.GachaPack, packName },
			{ DesignSubCategory.Name, name },
			{ DesignSubCategory.Duplicate, duplicateFlag }
		};
		// The rarity label is the rarity's numeric value plus one followed by its name, so value n
		// gives n+1 then the name.
		_swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, type, String.Format("{0}{1}", (int)rarity + 1, rarity.ToString()), anyTypeName, data1);

		Dictionary<string, string> data2 = new Dictionary<string, string> {
			{ DesignSubCategory.GachaPack, packName },
			{ DesignSubCategory.Rarity, rarity.ToString() },
			{ DesignSubCategory.Duplicate, duplicateFlag },
		};
		// Gear reports the flag as Usable; heroes report it as Unlock.
		if (type == LootType.Gear.ToString()) {
			data2.Add("Usable", unlockFlag);
		}
		else {
			data2.Add(DesignOutcome.Unlock, unlockFlag);
		}
		_swrveService.TrackNamedEvent(DesignSubCategory.GachaResult, type, name, data2);

		_achievementTracker.OnGachaLoot();
	}

	/// <summary>
	/// Pack name and reward count joined by x: pack P with 10 rewards gives Px10.
	/// </summary>
	private string GetLootPackTableTrackingName(LootPack pack, LootPackOption option) {
		return String.Format("{0}x{1}", pack.Name, option.Reward.Count);
	}

	/// <summary>
	/// Remembers the location in _location; no event is sent here.
	/// </summary>
	public void OnStoreEntered(StoreLocation location) {
		_location = location;
	}

	/// <summary>
	/// Reports the SKU and the result status for every purchase attempt, whatever the outcome.
	/// </summary>
	public void OnIAPAttempt(IAPItem iapItem, PurchaseInfo info, ResultStatus result) {
		_swrveService.TrackNamedEvent(DesignCategory.Purchase, "IAP", iapItem.SKU, result.ToString());
	}

	/// <summary>
	/// The attribution purchase event is skipped when any gateway connect id for the app equals
	/// submission, ignoring case. The price is parsed with float.TryParse in the current culture,
	/// and a failed parse adds nothing to the session total. Currency rewards add to the persisted
	/// purchase totals. The first purchase of each IAP id is recorded and saved at once.
	/// </summary>
	public void OnIAPValidated(IAPItem iapItem, PurchaseInfo info) {
		if(!BuildInfo.ServiceConnectIdList(ServiceId.LorrorioGameGateway, ConfiguredItem.app).Any(connectId => string.Equals(connectId, "submission", StringComparison.OrdinalIgnoreCase))) {
			AppsFlyer.trackRichEvent("af_purchase", new Dictionary<string, string> { { "af_revenue", iapItem.TrackingPrice.ToString() }, { "af_currency", iapItem.TrackingCurrencyCode }, { "af_content_id", iapItem.SKU } });
		}

		Player player = DataManager.Instance.CurrentPlayer;
		_boughtIAP = true;
		_nbIAPSession++;
		float price = 0.0f;
		if(float.TryParse(iapItem.TrackingPrice, out price)) {
			_dollarsSpent += price;
		}
		if(iapItem.Reward != null) {
			if(iapItem.Reward.Currency.Stones > 0) {
				player.Tracking.TotalHardCurrencyPurchased += iapItem.Reward.Currency.Stones;
			}
			if(iapItem.Reward.Currency.Doubloons > 0) {
				player.Tracking.TotalSoftCurrencyPurchased += iapItem.Reward.Currency.Doubloons;
			}
		}
		if(!player.Tracking.IapPurchasedAtLeastOnce.Contains(iapItem.Id)) {
			player.Tracking.IapPurchasedAtLeastOnce.Add(iapItem.Id);
			ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();
		}
	}

	/// <summary>
	/// Only successful forges are counted or reported; an upgrade also sends ItemLevelUp, keyed by
	/// rarity name.
	/// </summary>
	public void OnForge(Gear gear, int nbMaterials, bool isUpgrade, ResultType result) {
		if(result == ResultType.Success) {
			_nbForgeSession++;
			DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned++;
			Dictionary<string, string> forgedData = new Dictionary<string, string> {
				{ DesignSubCategory.Materials, nbMaterials.ToString() },
				{ DesignSubCategory.WeaponType, gear.WeaponType.Name },
				{ DesignSubCategory.Rarity, gear.RarityLevel.ToString() },
				{ DesignSubCategory.Result, result.ToString() }
			};
			_swrveService.TrackNamedEvent(DesignCategory.Forge, "ItemForged", forgedData);
			if(isUpgrade) {
				Dictionary<string, string> levelUpData = new Dictionary<string, string> {
					{ DesignSubCategory.WeaponType, gear.WeaponType.Name },
					{ DesignSubCategory.Rarity, gear.RarityLevel.ToString() },
					{ gear.RarityLevel.ToString(), gear.WeaponType.Name }
				};
				_swrveService.TrackNamedEvent(DesignCategory.Forge, "ItemLevelUp", levelUpData);
			}

			_achievementTracker.OnForge(gear);
		}
	}

	/// <summary>
	/// Each tracking id is sent at most once per player: it is stored in the persisted list and the
	/// player is marked dirty so the list gets saved.
	/// </summary>
	public void OnTutorialFunnelStep(string trackingId) {
		if(!DataManager.Instance.CurrentPlayer.Tracking.TrackedTutorialSteps.Contains(trackingId)) {
			_swrveService.TrackNamedEvent(DesignCategory.Tutorial, trackingId);
			DataManager.Instance.CurrentPlayer.Tracking.TrackedTutorialSteps.Add(trackingId);
			DataManager.Instance.CurrentPlayer.SetDirty(true);
		}
	}

	public void OnStoryStep(string trackingId) {

	}

	/// <summary>
	/// Reports how many encounters finished this session before energy ran out.
	/// </summary>
	public void OnNotEnoughEnergy() {
		Dictionary<string, string> data = new Dictionary<string, string> { { "NbFightsSession", _nbEncounterSession.ToString() } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, "NotEnoughEnergy", data);
	}

	public void OnInsufficientDoubloonsPopup(PlayerAction action) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Action, action.ToString() } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.DoubloonsExchange, data);
	}

	public void OnInsufficientStonesPopup(PlayerAction action) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Action, action.ToString() } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.StonesExchange, data);
	}

	public void OnRateMe(PlayerAction action) {
		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Action, action.ToString() } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.RateMe, data);
	}

	/// <summary>
	/// Increments the session and persisted sent-gift counts; no event is sent.
	/// </summary>
	public void OnGift(Gear gear, int friendCount) {
		_giftCountSession++;
		DataManager.Instance.CurrentPlayer.Tracking.NbGiftSent++;
	}

	public void OnInviteFriend() {
	}

	public void OnViewMessage(MessageType type) {
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), DesignOutcome.View);
	}

	/// <summary>
	/// Claims also feed the session CollectedGifts count.
	/// </summary>
	public void OnClaimMessage(MessageType type) {
		_nbGiftClaimed++;
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), "Claim");
	}

	public void OnCloseMessage(MessageType type) {
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), PlayerAction.Dismiss.ToString());
	}

	public void OnDeleteMessage(MessageType type) {
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, type.ToString(), PlayerAction.Delete.ToString());
	}

	public void OnEnterWorldMapSequenceOver() {
		_swrveService.TrackNamedEvent(DesignSubCategory.World, DesignOutcome.View);
	}

	public void OnDailyReward(int dayCollected) {
		Dictionary<string, string> data = new Dictionary<string, string> { { "DayCollected", dayCollected.ToString() } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.DailyReward, data);
	}

	/// <summary>
	/// The banner name is the announcement type, replaced by the quest name for SideQuest or
	/// DailyType announcements whose value id matches a quest. A null definition or event is
	/// ignored.
	/// </summary>
	public void OnBannerView(EventInfo eventDefinition) {
		if (eventDefinition == null || eventDefinition.Event == null) {
			return;
		}

		string bannerName = eventDefinition.Event.AnnouncementType.ToString();
		if (eventDefinition.Event.AnnouncementType == AnnouncementType.SideQuest || eventDefinition.Event.AnnouncementType == AnnouncementType.DailyType) {
			if (!String.IsNullOrEmpty(eventDefinition.Event.ValueId)) {
				Quest quest = DataManager.Instance.QuestDatabase.Quests.FirstOrDefault(q => q.Id == eventDefinition.Event.ValueId);
				if (quest != null) {
					bannerName = quest.Name;
				}
			}
		}

		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, bannerName } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.Banner, DesignOutcome.View, data);
	}

	/// <summary>
	/// Names banners the same way as OnBannerView, without the empty-id check; a value id that
	/// matches no quest keeps the type name.
	/// </summary>
	public void OnBannerClicked(EventInfo eventDefinition) {
		if (eventDefinition == null || eventDefinition.Event == null) {
			return;
		}

		string bannerName = eventDefinition.Event.AnnouncementType.ToString();
		if (eventDefinition.Event.AnnouncementType == AnnouncementType.SideQuest || eventDefinition.Event.AnnouncementType == AnnouncementType.DailyType) {
			Quest quest = DataManager.Instance.QuestDatabase.Quests.FirstOrDefault(q => q.Id == eventDefinition.Event.ValueId);
			if (quest != null) {
				bannerName = quest.Name;
			}
		}

		Dictionary<string, string> data = new Dictionary<string, string> { { DesignSubCategory.Name, bannerName } };
		_swrveService.TrackNamedEvent(DesignSubCategory.Messages, DesignSubCategory.Banner, DesignOutcome.Clicked, data);
	}

	/// <summary>
	/// Sends one identical event per consumed pack: quantity 3 sends three events and zero sends
	/// none. Distance from the cap is player rank minus character level, so rank 20 and level 17
	/// give 3.
	/// </summary>
	public void OnXpPackConsumed(XpPack xpPack, int quantity, Character character, int levelDiff) {
		for(int i = 0; i < quantity; i++) {
			Dictionary<string, string> data = new Dictionary<string, string> {
				{ DesignSubCategory.Rarity, xpPack.Rarity.ToString() },
				{ DesignCategory.Character, character.Name },
				{ DesignSubCategory.LevelDifferential, levelDiff.ToString() },
				{ DesignSubCategory.LevelDifferentialFromCap, (DataManager.Instance.CurrentPlayer.Progression.Rank - character.Level).ToString() },
			};
			_swrveService.TrackNamedEvent(DesignCategory.XpPack, DesignSubCategory.Spent, data);
		}
	}

	/// <summary>
	/// Sends one Earned event per XP pack item; null items or packs are skipped, and other reward
	/// parts are not reported.
	/// </summary>
	public void OnRewardEarned(RewardItem reward, StoreLocation location) {
		if(reward.XpPacksItems != null) {
			foreach(XpPackItem packItem in reward.XpPacksItems) {
				if(packItem == null || packItem.XpPack == null) {
					continue;
				}
				Dictionary<string, string> data = new Dictionary<string, string> {
					{ DesignSubCategory.Rarity, packItem.XpPack.Rarity.ToString() },
					{ DesignSubCategory.Location, location.ToString() },
				};
				_swrveService.TrackNamedEvent(DesignCategory.XpPack, DesignSubCategory.Earned, data);
			}
		}
	}

	/// <summary>
	/// Stays set until replaced; when non-empty, OnCurrencySpent uses it instead of the location.
	/// </summary>
	public void SetLootPackOptionId(string optionId) {
		_lootPackOptionId = optionId;
	}

	/// <summary>
	/// Diffs old and new balances and reports each changed currency separately, with only the
	/// positive delta. Doubloons 100 to 70 and stones 5 to 8 give one spend of 30 doubloons and one
	/// gain of 3 stones. Currency arguments follow the order doubloons, stones, energy as used
	/// here.
	/// </summary>
	public void TrackCurrencyUpdate(Currency oldCurrency, Currency newCurrency, StoreLocation location) {
		if(newCurrency.Doubloons > oldCurrency.Doubloons) {
			OnCurrencyEarned(new Currency(newCurrency.Doubloons - oldCurrency.Doubloons, 0, 0), location);
		}
		else if(newCurrency.Doubloons < oldCurrency.Doubloons) {
			OnCurrencySpent(new Currency(oldCurrency.Doubloons - newCurrency.Doubloons, 0, 0), location);
		}

		if(newCurrency.Stones > oldCurrency.Stones) {
			OnCurrencyEarned(new Currency(0, newCurrency.Stones - oldCurrency.Stones, 0), location);
		}
		else if(newCurrency.Stones < oldCurrency.Stones) {
			OnCurrencySpent(new Currency(0, oldCurrency.Stones - newCurrency.Stones, 0), location);
		}

		if(newCurrency.Energy > oldCurrency.Energy) {
			OnCurrencyEarned(new Currency(0, 0, newCurrency.Energy - oldCurrency.Energy), location);
		}
		else if(newCurrency.Energy < oldCurrency.Energy) {
			OnCurrencySpent(new Currency(0, 0, oldCurrency.Energy - newCurrency.Energy), location);
		}

		// Only keys in the new balance are checked. A key absent before counts as earned when
		// positive; a key missing from the new balance is not reported.
		foreach(KeyValuePair<CustomCurrency, int> p in newCurrency.CustomCurrencies) {
			int amount;
			if(oldCurrency.CustomCurrencies.TryGetValue(p.Key, out amount)) {
				if(p.Value > amount) {
					Dictionary<CustomCurrency, int> customCurrencies = new Dictionary<CustomCurrency, int> { { p.Key, p.Value - amount } };
					OnCurrencyEarned(new Currency(0, 0, 0, customCurrencies), location);
				} else if (p.Value < oldCurrency.CustomCurrencies[p.Key]) {
					Dictionary<CustomCurrency, int> customCurrencies = new Dictionary<CustomCurrency, int> { { p.Key, amount - p.Value } };
					OnCurrencySpent(new Currency(0, 0, 0, customCurrencies), location);
				}
			} else if(p.Value > 0) {
				Dictionary<CustomCurrency, int> customCurrencies = new Dictionary<CustomCurrency, int> { { p.Key, p.Value} };
				OnCurrencyEarned(new Currency(0, 0, 0, customCurrencies), location);
			}
		}
	}

	/// <summary>
	/// Adds the doubloon delta to the persisted total and pushes the player's current balances, not
	/// the delta, as user properties.
	/// </summary>
	public void OnCurrencyEarned(Currency currency, StoreLocation location) {
		DataManager.Instance.CurrentPlayer.Tracking.TotalSoftCurrencyGained += currency.Doubloons;
		Dictionary<string, string> data = new Dictionary<string, string> {
			{ "Monetization.DoubloonsBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons.ToString() },
			{ "Monetization.StonesBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones.ToString() }
		};
		_swrveService.UserUpdate(data);
	}

	/// <summary>
	/// Pushes the player's doubloon and stone balances as they stand after the change.
	/// </summary>
	public void OnCurrencySpent(Currency currency, StoreLocation location) {
		string locationValue = location.ToString();
		if(!string.IsNullOrEmpty(_lootPackOptionId)) {
			locationValue = _lootPackOptionId;
		}
		Dictionary<string, string> data = new Dictionary<string, string> {
			{ "Monetization.DoubloonsBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons.ToString() },
			{ "Monetization.StonesBalance", DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones.ToString() }
		};
		_swrveService.UserUpdate(data);
	}

	/// <summary>
	/// Removes each listed prefix wherever it occurs, in order, so Asset_Encounter_Main_X gives X.
	/// </summary>
	private string ShortEncounterName(string name) {
		string shortName = name.Replace("Asset_", string.Empty);
		shortName = shortName.Replace("Encounter_", string.Empty);
		shortName = shortName.Replace("Main_", string.Empty);
		shortName = shortName.Replace("Default_", string.Empty);
		shortName = shortName.Replace("Side_", string.Empty);
		return shortName;
	}
}
