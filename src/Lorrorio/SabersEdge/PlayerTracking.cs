/*
 * Wraps a player's saved PlayerTrackingItem with properties for counters, settings and per-quest
 * progress. The constructor replaces a null item, and each null collection in it, with an empty
 * one, so callers can add to the collections directly. Scalar setters write through to the item
 * and call SetDirty(true) on the owning Player only when the value actually changes. Collection
 * getters return the item's own instances, so edits to them change the item without marking the
 * player dirty. The encounter and crew helpers store their data by quest entity id and by quest
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge
{
	public class PlayerTracking
	{
		private Player _player;

		/// <summary>
		/// player is stored and is only used when a setter changes a value; item may be null and is
		/// then replaced by a new PlayerTrackingItem.
		/// </summary>
		public PlayerTracking (Player player, PlayerTrackingItem item)
		{
			_player = player;
			Item = item;
			if (Item == null)
			{
				Item = new PlayerTrackingItem ();
			}
			if (Item.IapPurchasedAtLeastOnce == null)
			{
				Item.IapPurchasedAtLeastOnce = new List<string>();
			}
			if (Item.TrackedTutorialSteps == null)
			{
				Item.TrackedTutorialSteps = new List<string>();
			}
			if (Item.PurchaseCountPerLootPack == null)
			{
				Item.PurchaseCountPerLootPack = new Dictionary<string, int>();
			}
			if (Item.CrewPositions == null)
			{
				Item.CrewPositions = new List<CharacterCrewPosition> ();
			}
			if (Item.PurchasedIAPs == null)
			{
				Item.PurchasedIAPs = new List<IAPTracking>();
			}
			if (Item.SideQuestCrewPositions == null)
			{
				Item.SideQuestCrewPositions = new List<CharacterCrewPosition> ();
			}
			if (Item.LastEncountersCompleted == null)
			{
				Item.LastEncountersCompleted = new Dictionary<string, string>();
			}
			if (Item.TrackedPromotions == null)
			{
				Item.TrackedPromotions = new List<PromotionTracking>();
			}
		}

		/// <summary>
		/// The setter is private, so only the constructor can replace the backing item.
		/// </summary>
		public PlayerTrackingItem Item { get; private set; }

		public double NbMinPlayed
		{
			get { return Item.NbMinPlayed; }
			set
			{
				// Comparing first means that assigning the same value, such as 12.5 over 12.5,
				// leaves the dirty flag alone; every counter and flag below follows this pattern.
				if (Item.NbMinPlayed != value)
				{
					Item.NbMinPlayed = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbFocusActions
		{
			get { return Item.NbFocusActions; }
			set
			{
				if (Item.NbFocusActions != value)
				{
					Item.NbFocusActions = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbComboActions
		{
			get { return Item.NbComboActions; }
			set
			{
				if (Item.NbComboActions != value)
				{
					Item.NbComboActions = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbWeaponsFusioned
		{
			get { return Item.NbWeaponFusioned; }
			set
			{
				if (Item.NbWeaponFusioned != value)
				{
					Item.NbWeaponFusioned = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbRandomEncounters
		{
			get { return Item.NbRandomEncounters; }
			set
			{
				if (Item.NbRandomEncounters != value)
				{
					Item.NbRandomEncounters = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbEncountersCompleted
		{
			get { return Item.NbEncountersCompleted; }
			set
			{
				if (Item.NbEncountersCompleted != value)
				{
					Item.NbEncountersCompleted = value;
					_player.SetDirty (true);
				}
			}
		}

		public string LastMainEncounterId
		{
			get
			{
				// An unset id reads back as the text None, and assigning a value neither compares
				// it nor calls SetDirty.
				if (string.IsNullOrEmpty (Item.LastMainEncounterId))
					return "None";
				return Item.LastMainEncounterId;
			}
			set
			{
				Item.LastMainEncounterId = value;
			}
		}

		public int TotalHardCurrencyPurchased
		{
			get { return Item.TotalHardCurrencyPurchased; }
			set
			{
				if (Item.TotalHardCurrencyPurchased != value)
				{
					Item.TotalHardCurrencyPurchased = value;
					_player.SetDirty (true);
				}
			}
		}

		public int TotalSoftCurrencyPurchased
		{
			get { return Item.TotalSoftCurrencyPurchased; }
			set
			{
				if (Item.TotalSoftCurrencyPurchased != value)
				{
					Item.TotalSoftCurrencyPurchased = value;
					_player.SetDirty (true);
				}
			}
		}

		public int TotalSoftCurrencyGained
		{
			get { return Item.TotalSoftCurrencyGained; }
			set
			{
				if (Item.TotalSoftCurrencyGained != value)
				{
					Item.TotalSoftCurrencyGained = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGachaLoot
		{
			get { return Item.NbGachaLoot; }
			set
			{
				if (Item.NbGachaLoot != value)
				{
					Item.NbGachaLoot = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGachaCommonItemLoot
		{
			get { return Item.NbGachaCommonItemLoot; }
			set
			{
				if (Item.NbGachaCommonItemLoot != value)
				{
					Item.NbGachaCommonItemLoot = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGachaEpicItemLoot
		{
			get { return Item.NbGachaEpicItemLoot; }
			set
			{
				if (Item.NbGachaEpicItemLoot != value)
				{
					Item.NbGachaEpicItemLoot = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGachaLegendaryLoot
		{
			get { return Item.NbGachaLegendaryLoot; }
			set
			{
				if (Item.NbGachaLegendaryLoot != value)
				{
					Item.NbGachaLegendaryLoot = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGachaLootSinceLastCharacter
		{
			get { return Item.NbGachaLootSinceLastCharacter; }
			set
			{
				if (Item.NbGachaLootSinceLastCharacter != value)
				{
					Item.NbGachaLootSinceLastCharacter = value;
					_player.SetDirty (true);
				}
			}
		}

		public int NbGiftSent
		{
			get { return Item.NbGiftSent; }
			set
			{
				if (Item.NbGiftSent != value)
				{
					Item.NbGiftSent = value;
					_player.SetDirty (true);
				}
			}
		}

		public bool SFXActivated
		{
			get { return Item.SfxActivated; }
			set
			{
				if (Item.SfxActivated != value)
				{
					Item.SfxActivated = value;
					_player.SetDirty (true);
				}
			}
		}

		public bool MusicActivated
		{
			get { return Item.MusicActivated; }
			set
			{
				if (Item.MusicActivated != value)
				{
					Item.MusicActivated = value;
					_player.SetDirty (true);
				}
			}
		}

		public bool PeekActivated
		{
			get { return Item.PeekActivated; }
			set
			{
				if (Item.PeekActivated != value)
				{
					Item.PeekActivated = value;
					_player.SetDirty (true);
				}
			}
		}

		public int RateMeNotificationIndex
		{
			get { return Item.RateMeNotificationIndex; }
			set
			{
				if (Item.RateMeNotificationIndex != value)
				{
					Item.RateMeNotificationIndex = value;
					_player.SetDirty (true);
				}
			}
		}

		public int SessionCount
		{
			get { return Item.SessionCount; }
			set
			{
				if (Item.SessionCount != value)
				{
					Item.SessionCount = value;
					_player.SetDirty (true);
				}
			}
		}

		public int SessionCountSinceLastFacebookReminder
		{
			get { return Item.SessionCountSinceLastFacebookReminder; }
			set
			{
				if (Item.SessionCountSinceLastFacebookReminder != value)
				{
					Item.SessionCountSinceLastFacebookReminder = value;
					_player.SetDirty (true);
				}
			}
		}

		public List<string> IapPurchasedAtLeastOnce
		{
			// Returns the item's live list, and adding to it does not call SetDirty.
			get { return Item.IapPurchasedAtLeastOnce; }
		}

		public DateTime LastLootTime
		{
			get
			{
				// With no stored time the getter returns DateTime.MaxValue. The setter stores the
				// round-trip o format, and the getter parses it and converts to UTC, so a value
				// set in local time reads back as the same instant in UTC.
				if (string.IsNullOrEmpty (Item.LastLootTime))
					return DateTime.MaxValue;
				return DateTime.Parse (Item.LastLootTime).ToUniversalTime ();
			}
			set
			{
				Item.LastLootTime = value.ToString ("o");
				_player.SetDirty (true);
			}
		}

		public List<string> TrackedTutorialSteps
		{
			get { return Item.TrackedTutorialSteps; }
		}

		public Dictionary<string, int> PurchaseCountPerPack
		{
			get { return Item.PurchaseCountPerLootPack; }
		}

		public List<IAPTracking> PurchasedIAPs
		{
			get { return Item.PurchasedIAPs; }
		}

		public string GetLastEncounterCompleted (string questEntityDataId)
		{
			string encounterId;
			// TryGetValue leaves encounterId null when the key is missing.
			Item.LastEncountersCompleted.TryGetValue (questEntityDataId, out encounterId);
			return encounterId;
		}

		public void ClearLastEncounterCompleted (string questEntityDataId)
		{
			// Clearing stores an empty string rather than removing the key, so the getter then
			// returns an empty string instead of null; a key that was missing is added.
			Item.LastEncountersCompleted [questEntityDataId] = string.Empty;
		}

		public void SetLastEncounterCompleted (Encounter encounter)
		{
			QuestDatabase questDatabase = DataManager.Instance.QuestDatabase;
			Quest quest = questDatabase.GetQuestForEncounter (encounter);
			// An encounter with no quest is not recorded. The entry is keyed by the quest entity's
			// id, so a later encounter of the same quest entity overwrites it.
			if (quest != null)
			{
				QuestEntityData questEntity = questDatabase.GetQuestEntityForQuest (quest);
				Item.LastEncountersCompleted [questEntity.Id] = encounter.Id;
			}
		}

		public List<CharacterCrewPosition> GetCrewPositions (QuestType type)
		{
			// Side quests get their own list, and every other QuestType shares the main list.
			return type == QuestType.Side ? Item.SideQuestCrewPositions : Item.CrewPositions;
		}

		public void AddCharacterPosition (Data.Character character, Data.QuestType type)
		{
			var crewPositions = GetCrewPositions (type);
			var position = crewPositions.FirstOrDefault (cp => cp.CharacterId == character.Id);
			// A character is added at most once per list, matched by Id, so a repeated call
			// changes nothing; the new entry sets only CharacterId.
			if (position == null)
			{
				position = new CharacterCrewPosition{ CharacterId = character.Id };
				crewPositions.Add (position);
			}
		}

		public void RemoveCharacterPosition (Data.Character character, Data.QuestType type)
		{
			var crewPositions = GetCrewPositions (type);
			// Removes every entry with that Id, including any duplicates added by other code.
			crewPositions.RemoveAll (c => 	c.CharacterId == character.Id);
		}

		public void ClearCharacterPositions (Data.QuestType type)
		{
			var crewPositions = GetCrewPositions (type);
			crewPositions.Clear ();
		}

		public void SetPromotionTracking (List<PromotionTracking> promotions)
		{
			// The given list reference is stored without SetDirty, so passing null replaces the
			// empty list the constructor created.
			Item.TrackedPromotions = promotions;
		}
	}
}
