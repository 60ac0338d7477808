/*
 * Wraps a player's saved progression record and exposes it as properties. Each setter writes
 * through to the record and marks the owning player dirty, but only when the value actually
 * changes. Feature unlock flags are recomputed on every read. Some compare Rank with a threshold
 * from the game's unlock configuration; others check whether a configured encounter is among the
 * player's encounter completions. Update must install the record before any property is read,
 * since it also replaces missing collections with empty ones, and the constructor calls it for
 * that reason.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Data
{
	public class PlayerProgression
	{
		/// <summary>
		/// Owner of this progression: every changing setter raises its dirty flag, and its
		/// EncounterCompletions, keyed by encounter Id, decide every completion-based check.
		/// </summary>
		private Player _player;
		
		public PlayerProgression(Player player, PlayerProgressionItem item)
		{
			_player = player;
			// Update replaces a null item with a fresh record, so the constructor accepts null.
			Update(item);

		}
		#region Properties
		
		/// <summary>
		/// Item is replaced only through Update, which never marks the player dirty, so loading a
		/// record does not count as an unsaved change.
		/// </summary>
		public PlayerProgressionItem Item
		{
			get;
			private set;
		}
		
		public int Reputation
		{
			get
			{ 
				return Item.Reputation;
			}
			set
			{
				// Equal values are ignored, so re-applying a loaded value does not mark the player
				// dirty.
				if (Item.Reputation != value)
				{
					Item.Reputation = value;
					_player.SetDirty(true);
				}
			}
		}
		
		public int Rank
		{
			get
			{
				return Item.Rank; 
			}
			set
			{
				// Raising Rank can flip several rank-gated flags at once because they are
				// recomputed on read; for example, with MultiplayerRank 5, changing Rank from 4 to
				// 5 makes MultiplayerUnlocked true.
				if (Item.Rank != value)
				{
					Item.Rank = value;					
					_player.SetDirty(true);
				}
			}
		}

		public bool RandomEncountersUnlocked
		{
			get
			{
				// Rank-gated flags use >=, so reaching the configured rank exactly is enough; the
				// configuration is read through DataManager.Instance on every call.
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncounterRank);
			}
		}

		public bool RandomEncountersReinforcementsUnlocked
		{
			get
			{
				// Completion-gated flag: true once the configured encounter's Id is among the
				// player's encounter completions.
				return IsEncounterCompleted(DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncountersReinforcements);
			}
		}

		public bool MultiplayerUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.MultiplayerRank);
			}
		}
		public bool EventsUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.EventsRank);
			}
		}
		public bool SideQuestUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank);
			}
		}


		public bool DailyQuestUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank);
			}
		}

		public bool PromotionUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.PromotionRank);
			}
		}

		public bool FocusTilesUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.FocusRank);
			}
		}
		public bool ExoticTilesUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.ExoticRank);
			}
		}

		public bool ForgeUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.ForgeRank);
			}
		}

		public bool WorldTravelUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.WorldTravelRank);
			}
		}
			
		public bool MessageBoxUnlocked
		{
			get
			{
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.MessageBoxRank);
			}
		}

		
		public AIDifficulty DefaultDifficulty
		{
			get
			{
				// Walks the configured list in order, keeping the difficulty of each completed
				// entry and stopping at the first uncompleted one. For entries A, B, C where A and
				// B are completed and C is not, B's difficulty is returned. A null list or an
				// uncompleted first entry gives null, and entries after the first uncompleted one
				// are never checked.
				AIDifficulty defaultAIDifficulty = null;

				List<UnlockRequirementAIDifficulty> defaultAIDifficulties = DataManager.Instance.GameConfiguration.UnlockConfiguration.DefaultAIDifficulties;

				if (defaultAIDifficulties == null)
				{
					defaultAIDifficulty = null;
				}
				else
				{
					foreach (UnlockRequirementAIDifficulty difficulty in defaultAIDifficulties)
					{
						if (IsEncounterCompleted(difficulty.Encounter))					
						{
							defaultAIDifficulty = difficulty.AIDifficulty;
						}
						else
						{
							break;
						}
					}
				}
				return defaultAIDifficulty;
			}
		}
		
		public RegionType CurrentRegion
		{
			get
			{	
				return Item.CurrentRegion;
			}
			set
			{
				// Subscribers to OnPlayerRegionChangedEvent on the default Messenger are notified
				// before the player is marked dirty, and only on an actual change.
				if (Item.CurrentRegion != value)
				{
					Item.CurrentRegion = value;

					Messenger.Default.Send(new OnPlayerRegionChangedEvent(_player));
					_player.SetDirty(true);
				}
			}
		}

		public Dictionary<string, QuestStateItem> QuestProgression
		{
			get
			{
				return Item.QuestProgression;
			}
			set
			{
				// Collection setters compare references, so editing the returned collection in
				// place changes the record without marking the player dirty; only assigning a
				// different instance does.
				if (Item.QuestProgression != value)
				{
					Item.QuestProgression = value;

					_player.SetDirty(true);
				}
			}
		}
			
		public bool IsRegionUnlocked(RegionType region)
		{
			// None is treated as always unlocked. Otherwise the first configured region entry
			// mapping to this region decides: true only when its encounter is completed and the
			// region is not listed in UnlockedRegionsToShow. A region with no entry is locked.
			if (region == RegionType.None)
			{
				return true;
			}

			foreach (KeyValuePair<Encounter, RegionType> keyValuePair in DataManager.Instance.GameConfiguration.UnlockConfiguration.Regions)
			{
				if (keyValuePair.Value == region)
				{
					return IsEncounterCompleted(keyValuePair.Key) && UnlockedRegionsToShow.Contains(keyValuePair.Value) == false;
				}
			}

			return false;
		}

		public List<Faction> UnlockedFactions
		{
			get
			{
				// A new list is built on every read, in the configuration's iteration order, so
				// callers may change it without touching the record.
				List<Faction> result = new List<Faction>();
				foreach (KeyValuePair<Encounter,Faction> keyValuePair in DataManager.Instance.GameConfiguration.UnlockConfiguration.Factions)
				{
					if (IsEncounterCompleted(keyValuePair.Key))
					{
						result.Add(keyValuePair.Value);
					}
				}
				return result;
			}
		}

		public List<string> UnlockedCharactersNames
		{
			get
			{
				return Item.UnlockedCharacterNames;
			}
			set
			{
				if (Item.UnlockedCharacterNames != value)
				{
					Item.UnlockedCharacterNames = value;
					_player.SetDirty(true);
				}
			}
		}

		public List<string> LastUnlockedCharacterNames
		{
			get
			{
				return Item.LastUnlockedCharacterNames;
			}
			set
			{
				if (Item.LastUnlockedCharacterNames != value)
				{
					Item.LastUnlockedCharacterNames = value;
					_player.SetDirty(true);
				}
			}
		}

		public List<RegionType> UnlockedRegionsToShow
		{
			get
			{
				return  Item.UnlockedRegionsToShow;
			}
			set
			{
				if (Item.UnlockedRegionsToShow != value)
				{
					Item.UnlockedRegionsToShow = value;
					_player.SetDirty(true);
				}
			}
		}
		
		public List<int> TutorialsCompleted
		{
			get
			{
				return Item.TutorialsCompleted;
			}
			set
			{
				if (Item.TutorialsCompleted != value)
				{
					Item.TutorialsCompleted = value;
					_player.SetDirty(true);
				}
			}
		}
		
		public List<string> TrackedEventIds
		{
			get
			{
				return Item.TrackedEventIds;
			}
			set
			{
				if (Item.TrackedEventIds != value)
				{
					Item.TrackedEventIds = value;
					_player.SetDirty(true);
				}
			}
		}

		public Dictionary<string, string> TrackedEventQuestEventIds
		{
			get
			{
				return Item.TrackedSideQuestEventIds;
			}
			set
			{
				if (Item.TrackedSideQuestEventIds != value)
				{
					Item.TrackedSideQuestEventIds = value;
					_player.SetDirty(true);
				}
			}
		}

		public List<string> UnlockedAchievementIds
		{
			get
			{
				return Item.UnlockedAchievementIds;
			}
			set
			{
				if (Item.UnlockedAchievementIds != value)
				{
					Item.UnlockedAchievementIds = value;
					_player.SetDirty(true);
				}
			}
		}
			
		public bool LootIncentivePopupUnlocked
		{
			get
			{
				return IsEncounterCompleted(DataManager.Instance.GameConfiguration.UnlockConfiguration.LootIncentivePopup);
			}
		}	

		public DailyBountiesProgressItem DailyBountiesProgression
		{
			get
			{
				return Item.DailyBountiesProgression;
			}
			set
			{
				if (Item.DailyBountiesProgression != value)
				{
					Item.DailyBountiesProgression = value;
					_player.SetDirty(true);
				}
			}
		}

		public bool DailyBountiesUnlocked
		{
			get
			{				
				return (Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyBountiesRank);
			}
		}
		#endregion
		
		public bool IsEncounterCompleted(Encounter encounter)
		{
			// Completion is keyed by Id, so different Encounter objects sharing an Id count as the
			// same encounter.
			return _player.EncounterCompletions.ContainsKey(encounter.Id);
		}

		public int GetRating(Encounter encounter)
		{
			int result = 0;
			// Uncompleted encounters rate 0; checking completion first keeps the indexer from
			// being used with an Id that has no record.
			if(IsEncounterCompleted(encounter))
			{
				result = _player.EncounterCompletions[encounter.Id].Rating;
			}
			return result;
		}

		public void ClearEventQuestEntityRatings(QuestEntityData questEntity)
		{			
			// Drops the completion record of every encounter in every quest of the entity, so each
			// one reads as uncompleted with rating 0 afterwards; Rank and rank-gated flags are
			// unaffected.
			foreach(Quest quest in questEntity.Quests)
			{
				foreach(string encounterId in quest.EncounterIds)
				{
					_player.EncounterCompletions.Remove(encounterId);
				}
			}
		}
		
		//update the current progression
		public void Update(PlayerProgressionItem item)
		{
			// Existing collections are kept as they are, and only null ones are replaced with
			// empty ones, so the getters never return null; a new DailyBountiesProgression also
			// gets an empty bounty map and an empty data id.
			Item = item;
			
   			if (Item == null)
			{
				Item = new PlayerProgressionItem();
			}
			
			if (Item.QuestProgression == null)
			{
				Item.QuestProgression = new Dictionary<string, QuestStateItem>();
			}
			
			if (Item.UnlockedCharacterNames == null)
			{
				Item.UnlockedCharacterNames = new List<string>();
			}

			if (Item.LastUnlockedCharacterNames == null)
			{
				Item.LastUnlockedCharacterNames = new List<string>();
			}
			
			if (Item.TutorialsCompleted == null)
			{
				Item.TutorialsCompleted = new List<int>();
			}
			
			if (Item.UnlockedRegionsToShow == null)
			{
				Item.UnlockedRegionsToShow = new List<RegionType>();
			}
			
			if (Item.TrackedEventIds == null)
			{
				Item.TrackedEventIds = new List<string>();
			}

			if (Item.TrackedSideQuestEventIds == null)
			{
				Item.TrackedSideQuestEventIds = new Dictionary<string, string>();
			}

			if (Item.UnlockedAchievementIds == null)
			{
				Item.UnlockedAchievementIds = new List<string>();
			}

			if (Item.DailyBountiesProgression == null)
			{
				Item.DailyBountiesProgression = new DailyBountiesProgressItem();
				Item.DailyBountiesProgression.DailyBountyProgressions = new Dictionary<string, DailyBountyStateItem>();
				Item.DailyBountiesProgression.DailyBountiesDataId = string.Empty;
			}
		}
	}
}
