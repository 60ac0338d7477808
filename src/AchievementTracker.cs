/*
 * Turns gameplay, profile, loot and forge events into platform achievement reports. Each public
 * hook either updates per-encounter counters (turns, defeated opponents, the all-melee flag) or
 * reads the current player's tracking totals, then compares them with the TargetCompletions of an
 * AchievementData row found by name. AchievementPlatformID maps a name to a store-specific ID, and
 * progress goes through SetAchievementStep while unlocks go through UnlockAchievement; both end in
 * ReportProgress on Unity's Social API. The per-encounter counters are cleared on construction and
 * in OnEncounterStarted, so OnEncounterCompleted only sees data gathered since the last start.
 */
using System.Linq;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Services;

/// <summary>
/// Achievement tracker class
/// </summary>
public class AchievementTracker
{
	// Number of different wearables that need to be obtained:
	// 30 body armor + 7 face + 15 footgear + 4 hand artifacts
	private const int kNbUniqueWearablesLooted = 30 + 7 + 15 + 4;

	// encounter IDs sent by the server
	private const string XUCO = "888bc3ad-e148-44ae-aed8-e3b4eb49107d";
	private const string SHAHIR = "3a731180-214a-4bc8-8bc1-8cda01510981";
	private const string ONURION = "4bd44e6c-37ab-48f1-8738-e542d03628cf";
	private const string CLAY = "506027e4-f4b5-43b9-b483-78723da863a7";
	private const string FLINT = "0ea8dce3-091c-44e9-af5f-3f9c180d3aeb";

	// faction IDs sent by the server
	private const string FACTION_TH = "c6b6fedb-48d6-46e0-98d5-29ac0803e6c1";
	private const string FACTION_SR = "2eb10af9-f5de-4ea5-87e5-27863ec8d36c";
	private const string FACTION_BP = "8982544a-82fe-4218-ba09-c41f9e0adffc";

	// number of active crew that the player must have to reach an achievement
	private const int CHARACTER_CREW_ACTIVE_1 = 4;

	/// <summary>
	/// Holds the latest count passed to OnActionEnd; it is overwritten, not summed.
	/// </summary>
	private int _nbActions;
	/// <summary>
	/// Counts OnTurnEnd calls since the last reset: OnCombo treats 0 as the opening turn and
	/// OnEncounterCompleted treats 1 or fewer as a quick win.
	/// </summary>
	private int _nbTurns;
	/// <summary>
	/// Overwritten by OnOpponentDefeated with the caller's total, then compared with
	/// achievement_battle_3's target on victory.
	/// </summary>
	private int _nbOpponentsDefeated;

	/// <summary>
	/// Starts true each encounter and is ANDed with every attack, so a single non-melee attack
	/// keeps it false until the next reset.
	/// </summary>
	private bool _allMeleeAttacks;

	/// <summary>
	/// Value that means full completion for Social.ReportProgress, and the scale for every progress
	/// figure: 3 of 10 combos gives 1 * 3 / 10 = 0.3 on Google Play and 100 * 3 / 10 = 30
	/// elsewhere.
	/// </summary>
	private float _factor = BuildInfo.AppStoreId == StoreId.GooglePlay ? 1 : 100;

	/// <summary>
	/// Achievement rows from the data service, searched by AchievementName; stays null if loading
	/// throws.
	/// </summary>
	private List<AchievementData> _achievementItemData;

	public AchievementTracker()
	{
		this.ResetEncounterData();
		this.LoadAchievementsData();
	}

	private void ResetEncounterData()
	{
		_nbActions = 0;
		_nbTurns = 0;
		_nbOpponentsDefeated = 0;
		_allMeleeAttacks = true;
	}

	private void LoadAchievementsData()
	{
		try
		{
			// Copies the service's rows into a list; any exception is swallowed and leaves the
			// list null.
			_achievementItemData = ServiceLocator.Get<IDataService>().AchievementsData.ToList();
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// Picks the store-specific ID: Google Play and Amazon builds are matched by store ID first,
	/// then iOS by runtime platform, and any other case falls back to the Google ID. Returns null
	/// when no data was loaded.
	/// </summary>
	private string AchievementPlatformID(string achievementID)
	{
		string platformID = null;

		if(_achievementItemData == null)
		{
			return null;
		}

		if (BuildInfo.AppStoreId == StoreId.GooglePlay)
			platformID = GetAchievementById(achievementID).GoogleID;
		else
		if (BuildInfo.AppStoreId == StoreId.Amazon)
			platformID = GetAchievementById(achievementID).AmazonID;
		else
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			platformID = GetAchievementById(achievementID).IosID;
		else
			platformID = GetAchievementById(achievementID).GoogleID;

		return platformID;
	}

	private AchievementData GetAchievementById(string id)
	{
		// Linear search comparing AchievementName with the given name; List.Find returns null when
		// no row matches.
		return _achievementItemData.Find(delegate(AchievementData c) { return c.AchievementName.Equals(id); });
	}

	public void OnActionEnd(int nbActions)
	{
		_nbActions = nbActions;
	}

	public void OnTurnEnd ()
	{
		_nbTurns++;
	}

	public void OnOpponentDefeated(int nbOpponentsDefeated)
	{
		_nbOpponentsDefeated = nbOpponentsDefeated;
	}

	public void OnAttack(bool isMelee)
	{
		_allMeleeAttacks &= isMelee;
	}

	public void OnCombo(ComboInfo comboInfo)
	{
		PlayerTracking playerTracking = DataManager.Instance.CurrentPlayer.Tracking;
		// First-turn ranged combo: needs no ended turn yet, exactly achievement_battle_5's target
		// number of connections, and a first connected character whose active ability is a ranged
		// attack.
		if (_nbTurns == 0 && comboInfo.Connections.Count == GetAchievementById("achievement_battle_5").TargetCompletions && comboInfo.Connections[0].CharacterComponent.ActiveAbility.Equals(AbilityType.AttackRanged))
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_battle_5"), GetAchievementById("achievement_battle_5"));
		}
		// Any combo of 4 or more connections unlocks at once; no count is kept.
		if(comboInfo.Connections.Count >= 4)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_grid_3"), GetAchievementById("achievement_grid_3"));
		}
		// Progress is reported from the second combo action on, e.g. 5 actions against a target of
		// 10 gives 100 * 5 / 10 = 50 outside Google Play. The unlock below is checked separately,
		// at the target or beyond.
		if (playerTracking.NbComboActions >= 2)
		{
			this.SetAchievementStep(AchievementPlatformID("achievement_grid_2"), Mathf.Min(100f, _factor * playerTracking.NbComboActions / GetAchievementById("achievement_grid_2").TargetCompletions));
		}
		if(playerTracking.NbComboActions >= GetAchievementById("achievement_grid_2").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_grid_2"), GetAchievementById("achievement_grid_2"));
		}
	}

	public void OnFocusAction()
	{
		PlayerTracking playerTracking = DataManager.Instance.CurrentPlayer.Tracking;
		// Reported on every focus action and capped at 100, so counts past the target still send
		// 100 (or 1 on Google Play).
		this.SetAchievementStep(AchievementPlatformID("achievement_grid_1"), Mathf.Min(100f, _factor * playerTracking.NbFocusActions / GetAchievementById("achievement_grid_1").TargetCompletions));
		if(playerTracking.NbFocusActions >= GetAchievementById("achievement_grid_1").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_grid_1"), GetAchievementById("achievement_grid_1"));
		}
	}
	
	public void OnReceivedPlayerProfile()
	{
		// One crew count drives both crew-size achievements, each against its own target.
		int nbCharacterCrewActive = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count();
		this.SetAchievementStep(
			AchievementPlatformID("achievement_character_3"), 
			Mathf.Min(100f, _factor * nbCharacterCrewActive / GetAchievementById("achievement_character_3").TargetCompletions)
			);
		this.SetAchievementStep(
			AchievementPlatformID("achievement_character_4"),
			Mathf.Min(100f, _factor * nbCharacterCrewActive / GetAchievementById("achievement_character_4").TargetCompletions)
			);

		// Each crew achievement is checked on its own, so both can unlock in the same call.
		if (nbCharacterCrewActive >= GetAchievementById("achievement_character_3").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_character_3"), GetAchievementById("achievement_character_3"));
		}
		if (nbCharacterCrewActive >= GetAchievementById("achievement_character_4").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_character_4"), GetAchievementById("achievement_character_4"));
		}
	}

	public void OnEncounterStarted(Encounter encounter)
	{
		// Every enemy is checked, so enemies of several listed factions can unlock several story
		// achievements; per enemy the faction tests are exclusive. Repeats are absorbed by
		// UnlockAchievement's unlocked-ID check when the row exists.
		encounter.Enemies.ForEach(delegate(Enemy c) { 
			if (c.Character.Profile.Faction.Id.Equals(FACTION_TH))
				this.UnlockAchievement(AchievementPlatformID("achievement_story_6"), GetAchievementById("achievement_story_6"));
			else if (c.Character.Profile.Faction.Id.Equals(FACTION_SR))
				this.UnlockAchievement(AchievementPlatformID("achievement_story_7"), GetAchievementById("achievement_story_7"));
			else if (c.Character.Profile.Faction.Id.Equals(FACTION_BP))
				this.UnlockAchievement(AchievementPlatformID("achievement_story_8"), GetAchievementById("achievement_story_8"));
		});
		// Runs after the faction scan, so turns, defeats and the melee flag gathered during this
		// encounter start from their initial values.
		this.ResetEncounterData();
	}

	public void OnEncounterCompleted(EncounterCompletedResult result, GameResult victory)
	{
		// Only a Victory result unlocks or reports anything here.
		if (victory == GameResult.Victory)
        {
            if(_allMeleeAttacks)
            {
                this.UnlockAchievement(AchievementPlatformID("achievement_battle_1"), GetAchievementById("achievement_battle_1"));
            }

			if(_nbOpponentsDefeated >= GetAchievementById("achievement_battle_3").TargetCompletions)
			{
				this.UnlockAchievement(AchievementPlatformID("achievement_battle_3"), GetAchievementById("achievement_battle_3"));
			}

			// The gameplay manager is looked up by registered name to read the health of the
			// player's characters.
			GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
			bool characterAtFullLife = true;

			// Stops at the first character below max health; an empty list leaves the flag true.
			foreach (CharacterComponent c in gameplayManager.StageManager.PlayerManager.PlayerCharacters)
			{
				if(c.Character.Health < c.Character.MaxHealth)
				{
					characterAtFullLife = false;
					break;
				}
			}
			if(_nbTurns <= 1)
			{
				this.UnlockAchievement(AchievementPlatformID("achievement_battle_2"), GetAchievementById("achievement_battle_2"));
			}
			if(characterAtFullLife)
			{
				this.UnlockAchievement(AchievementPlatformID("achievement_battle_4"), GetAchievementById("achievement_battle_4"));
			}
			
			// Compared with the server encounter IDs; at most one story achievement per
			// completion.
			if (result.Encounter.Id == XUCO)
				this.UnlockAchievement(AchievementPlatformID("achievement_story_1"), GetAchievementById("achievement_story_1"));
            else if (result.Encounter.Id == SHAHIR)
                this.UnlockAchievement(AchievementPlatformID("achievement_story_2"), GetAchievementById("achievement_story_2"));
            else if (result.Encounter.Id == ONURION)
                this.UnlockAchievement(AchievementPlatformID("achievement_story_3"), GetAchievementById("achievement_story_3"));
            else if (result.Encounter.Id == CLAY)
                this.UnlockAchievement(AchievementPlatformID("achievement_story_4"), GetAchievementById("achievement_story_4"));
            else if (result.Encounter.Id == FLINT)
                this.UnlockAchievement(AchievementPlatformID("achievement_story_5"), GetAchievementById("achievement_story_5"));


			PlayerTracking playerTracking = DataManager.Instance.CurrentPlayer.Tracking;
			// Progression 1 to 3 share NbEncountersCompleted with different targets: 25 encounters
			// against targets 10, 50 and 100 report 100 (250 capped), 50 and 25 outside Google
			// Play and unlock only the first.
			if (playerTracking != null)
			{
				this.SetAchievementStep(AchievementPlatformID("achievement_progression_1"), Mathf.Min(100f, _factor * playerTracking.NbEncountersCompleted / GetAchievementById("achievement_progression_1").TargetCompletions));
				if (playerTracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_1").TargetCompletions)
				{
					this.UnlockAchievement(AchievementPlatformID("achievement_progression_1"), GetAchievementById("achievement_progression_1"));
				}
				
				this.SetAchievementStep(
					AchievementPlatformID("achievement_progression_2"), 
					Mathf.Min(100f, _factor * playerTracking.NbEncountersCompleted / GetAchievementById("achievement_progression_2").TargetCompletions));
				if (playerTracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_2").TargetCompletions)
				{
					this.UnlockAchievement(AchievementPlatformID("achievement_progression_2"), GetAchievementById("achievement_progression_2"));
				}
				
				this.SetAchievementStep(
					AchievementPlatformID("achievement_progression_3"),
					Mathf.Min(100f, _factor * playerTracking.NbEncountersCompleted / GetAchievementById("achievement_progression_3").TargetCompletions));
				if (playerTracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_3").TargetCompletions)
				{
					this.UnlockAchievement(AchievementPlatformID("achievement_progression_3"), GetAchievementById("achievement_progression_3"));
				}
			}
        }
	}

	/// <summary>
	/// Counts crew members whose Level reaches achievement_character_2's target and unlocks once
	/// CHARACTER_CREW_ACTIVE_1 (4) qualify, e.g. levels 12, 15, 9, 20, 11 against a target of 10
	/// unlock at the fifth member. The break stops the loop after that unlock.
	/// </summary>
	public void CheckForExperiencedCrewAchievement()
	{
		int count = 0;
		foreach (Character character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
		{
			if(character.Level >= GetAchievementById("achievement_character_2").TargetCompletions)
			{
				count++;
			}
			if(count >= CHARACTER_CREW_ACTIVE_1)
			{
				this.UnlockAchievement(AchievementPlatformID("achievement_character_2"), GetAchievementById("achievement_character_2"));
				break;
			}
		}
	}

	/// <summary>
	/// Unlike the encounter and combo hooks, each unlock here uses ==, so it fires only on the call
	/// where the tracked count equals the target exactly; progress is still reported on every call.
	/// </summary>
	public void OnGachaLoot()
	{
		this.SetAchievementStep(
			AchievementPlatformID("achievement_progression_4"),
			Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot / GetAchievementById("achievement_progression_4").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot == GetAchievementById("achievement_progression_4").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_progression_4"), GetAchievementById("achievement_progression_4"));
		}
	
		this.SetAchievementStep(
			AchievementPlatformID("achievement_loot_1"),
			Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot / GetAchievementById("achievement_loot_1").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot == GetAchievementById("achievement_loot_1").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_loot_1"), GetAchievementById("achievement_loot_1"));
		}

		this.SetAchievementStep(
			AchievementPlatformID("achievement_loot_2"),
			Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot / GetAchievementById("achievement_loot_2").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot == GetAchievementById("achievement_loot_2").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_loot_2"), GetAchievementById("achievement_loot_2"));
		}

		this.SetAchievementStep(
			AchievementPlatformID("achievement_loot_3"),
			Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot / GetAchievementById("achievement_loot_3").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot == GetAchievementById("achievement_loot_3").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_loot_3"), GetAchievementById("achievement_loot_3"));
		}
	}

	public void OnCharacterLevelUp(Character character)
	{
		// The single-character level check runs first, then the whole crew is rechecked for the
		// experienced-crew achievement.
		if (character.Level >= GetAchievementById("achievement_character_1").TargetCompletions)
        {
            this.UnlockAchievement(AchievementPlatformID("achievement_character_1"), GetAchievementById("achievement_character_1"));
        }
        this.CheckForExperiencedCrewAchievement();
	}

	public void OnForge(Gear gear)
	{
		// A legendary forge result unlocks directly; the three fusion achievements below share
		// NbWeaponsFusioned with separate targets and exact-match unlocks.
		if (gear.RarityLevel == RarityLevel.Legendary)
        {
            this.UnlockAchievement(AchievementPlatformID("achievement_forging_4"), GetAchievementById("achievement_forging_4"));
        }

		this.SetAchievementStep(AchievementPlatformID("achievement_forging_1"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_1").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_1").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_forging_1"), GetAchievementById("achievement_forging_1"));
		}

		this.SetAchievementStep(AchievementPlatformID("achievement_forging_2"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_2").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_2").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_forging_2"), GetAchievementById("achievement_forging_2"));
		}

		this.SetAchievementStep(AchievementPlatformID("achievement_forging_3"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_3").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_3").TargetCompletions)
		{
			this.UnlockAchievement(AchievementPlatformID("achievement_forging_3"), GetAchievementById("achievement_forging_3"));
		}
	}

	/// <summary>
	/// Does nothing on Windows editor or player. Google Play gets the float figure; other stores
	/// get it cast to int, which truncates, e.g. 33.3 becomes 33.
	/// </summary>
	private void SetAchievementStep(string id, float percentage)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			return;

		if (BuildInfo.AppStoreId == StoreId.GooglePlay)
		{
			AchievementData achivement = this._achievementItemData.Find(delegate(AchievementData c) { return c.Id.Equals(id); });
			ReportProgress(id, percentage);
		}
		else
		{
			ReportProgress(id, (int)percentage);
		}
	}

	/// <summary>
	/// Windows builds return early. An empty or null platform ID only logs an error. With a data
	/// row, full completion is reported only if the row's Id is not yet in the player's unlocked
	/// list; the Id is then added and the player marked dirty.
	/// </summary>
	private void UnlockAchievement(string platformId, AchievementData achievement)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
			return;

		if (string.IsNullOrEmpty(platformId))
		{
			Debug.LogError(" Failed to load achievement data ");
		}
		else
		{
			if (achievement != null)
			{
				if (!DataManager.Instance.CurrentPlayer.Progression.UnlockedAchievementIds.Contains(achievement.Id))
				{
					this.ReportProgress(platformId, _factor);
					DataManager.Instance.CurrentPlayer.Progression.UnlockedAchievementIds.Add(achievement.Id);
					DataManager.Instance.CurrentPlayer.SetDirty(true);
				}
			}
			else
			{
				// GameOBject or target completion in the Sheet don't exist or are misspelled
				this.ReportProgress(platformId, _factor);
			}
		}
	}

	/// <summary>
	/// On Android Google Play builds, reports only when Play Games is authenticated; elsewhere it
	/// needs a non-null Social.Active.localUser. The result callback is ignored.
	/// </summary>
	private void ReportProgress(string platformId, double progress)
	{
		if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.GooglePlay)
		{
			if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
			{
				Social.ReportProgress(platformId, progress, delegate(bool b) { });
			}
		}
		else
		{
			if (Social.Active.localUser == null)
				return;

			Social.ReportProgress(platformId, progress, delegate(bool b) { });
		}
	}
}
