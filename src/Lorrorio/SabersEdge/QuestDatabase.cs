/*
 * Holds the quest and quest-entity definitions and works out where the player stands by asking the
 * player's progression which encounters are completed. The current main quest is the first
 * configured main quest entity with no finished quest. Its current encounter is the first
 * uncompleted encounter of that entity's first quest. Progression must be set before any
 * completion-based call. A first-time defeat applies character and region unlocks, and event quest
 * entities are activated into, and reset out of, a separate list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge
{
	public class QuestDatabase 
	{
		private PlayerProgression _progression;
		private List<Quest> _quests = new List<Quest>();
		private List<QuestEntityData> _questEntitiesData = new List<QuestEntityData>();
		private List<QuestEntityData> _eventQuestEntities = new List<QuestEntityData>();

		public QuestDatabase(IEnumerable<Quest> quests, IEnumerable<QuestEntityData> questEntitiesData)
		{
			_quests.AddRange(quests);
			_questEntitiesData.AddRange(questEntitiesData);
		}
		
		public IEnumerable<Quest> Quests
		{
			get
			{
				return _quests;
			}
		}
		
		public IEnumerable<QuestEntityData> QuestEntitiesData
		{
			get
			{
				return _questEntitiesData;
			}
		}

		public List<QuestEntityData> EventQuestEntities
		{
			get
			{
				return _eventQuestEntities;
			}
		}

		public Encounter MainQuestEncounter
		{
			get
			{
				QuestEntityData currentQuestEntity = GetCurrentMainQuestEntity();

				if (currentQuestEntity != null)
				{
					Encounter encounter = GetCurrentEncounterForQuest(currentQuestEntity.Quests[0]);
					if (encounter != null)
					{
						// The encounter object is shared with the quest definition, so tagging it
						// Main here changes it for every holder.
						encounter.Type = Data.QuestType.Main;
						return encounter;
					}
				}			
				return null;
			}
		}

		public PlayerProgression Progression
		{
			set
			{
				_progression = value;
			}
		}
		
		public QuestEntityData GetCurrentMainQuestEntity()
		{
			return DataManager.Instance.GameConfiguration.MainQuestEntities.FirstOrDefault(d => !HasCompleted(d));
		}

		private bool HasCompleted(QuestEntityData questEntityData)
		{
			// An entity counts as completed as soon as any one of its quests has no uncompleted
			// encounter left.
			return questEntityData.Quests.Any(q => HasCompleted(q));
		}
						
		public bool HasCompleted(Quest Quest)
		{
			// A quest with no uncompleted encounter, including one with no encounters at all,
			// counts as completed.
			return GetCurrentEncounterForQuest(Quest) == null;
		}

		public Encounter GetCurrentEncounterForQuest(Quest quest)
		{
			return quest.Encounters.FirstOrDefault(e => !_progression.IsEncounterCompleted(e));
		}
					
		public int GetTierForEncounter(Encounter encounter)
		{
			if (encounter == null)
			{
				return -1;
			}
			Quest quest = GetQuestForEncounter(encounter);
			QuestEntityData entity = GetQuestEntityForQuest(quest);

			// Tiers are 1-based: the entity's first quest is tier 1, and a quest missing from its
			// entity's list gives 0.
			var tierIndex = entity.Quests.FindIndex(q => q.Id == quest.Id);
			
			return tierIndex + 1;
		}
		
		public Quest GetQuestForEncounter(Encounter encounter)
		{
			if (encounter == null)
			{
				return null;
			}

			// Deprecated quests are skipped, so an encounter also listed in a deprecated quest
			// resolves to the first non-deprecated one.
			return _quests.FirstOrDefault(q => q.Deprecated == false && q.Encounters.Exists(e => e.Id == encounter.Id));
		}

		public QuestEntityData GetQuestEntityForQuest(Quest quest)
		{
			if (quest == null)
			{
				return null;
			}

			return _questEntitiesData.FirstOrDefault(e => e.Quests.Exists(q => q.Id == quest.Id));
		}
			
		public void DefeatEncounter(EncounterCompletedResult result)
		{
			// Unlocks apply only while the encounter is not yet recorded as completed, so this
			// must run before the completion is stored.
			bool first = !_progression.IsEncounterCompleted(result.Encounter);
			if (first)
			{
				UpdateUnlocks(result.Encounter);
			}
		}

		private void UpdateUnlocks(Encounter encounter)
		{
			UnlockConfiguration configuration = DataManager.Instance.GameConfiguration.UnlockConfiguration; 

			// check if this encounter unlocks a character
			var characterPair = configuration.Characters.FirstOrDefault(
				delegate (KeyValuePair<Encounter, Character> obj) {
				// Matching is by encounter Name, not Id.
				return obj.Key.Name == encounter.Name;
			});

			// When nothing matches, FirstOrDefault yields the default pair with a null key, which
			// is how a miss is detected.
			if (characterPair.Equals(default(KeyValuePair<Encounter, Character>)) == false)
			{
				var characterName = characterPair.Value.Name;

				// An already unlocked character is not added again to either list.
				if (!_progression.UnlockedCharactersNames.Contains(characterName))
				{  
					_progression.LastUnlockedCharacterNames.Add(characterName);
					_progression.UnlockedCharactersNames.Add(characterName);
				}
			}

			// check if this encounter unlocks a region
			var regionPair = configuration.Regions.FirstOrDefault(
				delegate (KeyValuePair<Encounter, RegionType> obj) {
				return obj.Key.Name == encounter.Name;
			});
			if (regionPair.Equals(default(KeyValuePair<Encounter, RegionType>)) == false)
			{			
				if (regionPair.Value != RegionType.None)
				{
					_progression.UnlockedRegionsToShow.Add(regionPair.Value);
				}
			}
		}

		public QuestEntityData ActivateEventQuest(string questEntityId)
		{
			QuestEntityData eventQuestEntity = _questEntitiesData.FirstOrDefault(q => q.Id == questEntityId);

			if (eventQuestEntity != null)
			{
				foreach (Quest quest in eventQuestEntity.Quests)
				{
					foreach (Encounter encounter in quest.Encounters)
					{
						// Each encounter takes its quest's type. The entity is appended even if
						// already active; ResetEventQuestProgression removes every copy.
						encounter.Type = quest.Type;
					}
				}
				_eventQuestEntities.Add(eventQuestEntity);
			}
			return eventQuestEntity;
		}

		public void ResetEventQuestProgression(string questEntityId)
		{
			QuestEntityData eventQuestEntity = _questEntitiesData.FirstOrDefault(q => q.Id == questEntityId);
			
			if (eventQuestEntity != null)
			{
				// Ratings are cleared through the current player's progression from DataManager,
				// not through the stored Progression.
				DataManager.Instance.CurrentPlayer.Progression.ClearEventQuestEntityRatings(eventQuestEntity);				
				
				_eventQuestEntities.RemoveAll(q => q.Id == questEntityId);
			}
		}

		public bool IsFinalEncounter(Encounter currentEncounter)
		{
			// Only the last encounter of the first quest of the last main quest entity counts as
			// final.
			if (DataManager.Instance.GameConfiguration.MainQuestEntities.Last().Quests[0].Encounters.Last().Id == currentEncounter.Id)
			{
				return true;
			}
			return false;
		}
	}
}
