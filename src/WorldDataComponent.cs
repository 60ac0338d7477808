/*
 * Keeps the world map's entity list in step with quest data, multiplayer matches and time-limited
 * events. CreateWorldEntities builds one entity per location for the static quest types. Side and
 * daily event quests and multiplayer encounters are swapped in when their dispatcher fires, and
 * each entity is unloaded before it leaves the list. Entities are loaded when the boot messenger
 * reports LoadingCompleted, which also sets HasLoadedEntities. Both dispatcher setters subscribe
 * handlers, and OnDestroy removes those handlers and the messenger registration.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.TimeLimitedEvents;

public class WorldDataComponent : MonoBehaviour
{
    private List<WorldEntity> _entities = new List<WorldEntity>();
    private bool _hasLoadedEntities = false;
    private bool _hasReceivedEvents = false;
    private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
    private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
    /// <summary>
    /// Clickable flag per quest type; a type with no entry counts as clickable.
    /// </summary>
    private Dictionary<QuestType, bool> _questTypeCanBeClicked = new Dictionary<QuestType, bool>();

    #region getter/setters

    public bool HasLoadedEntities
    {
        get{ return _hasLoadedEntities; }
    }

    public bool HasReceivedEvents
    {
        get{ return _hasReceivedEvents; }
    }

    public IMultiplayerEventDispatcher MultiplayerEventDispatcher
    {
        // Setting this subscribes the matches handler; matches raised before the assignment are
        // not received.
        set
        { 
            _multiplayerEventDispatcher = value;
            _multiplayerEventDispatcher.OnMatchesReceived.AddListener(HandleMultiplayerMatchesReceived);
        }
        get{ return _multiplayerEventDispatcher; }
    }

    public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
    {
        set
        {
            _timeLimitedEventDispatcher = value;
            _timeLimitedEventDispatcher.OnEventsReceived.AddListener(HandleEventsReceived);
            _timeLimitedEventDispatcher.OnEventExpired.AddListener(HandleEventEnded);
        }
        get{ return _timeLimitedEventDispatcher; }
    }

    /// <summary>
    /// Enumeration only, so callers cannot change the list; if a handler changes _entities while a
    /// caller is enumerating, the enumeration throws.
    /// </summary>
    public IEnumerable<WorldEntity> Entities 
    {  
        get
        {
			foreach(WorldEntity entity in _entities)
				yield return entity;
        }
    }

    #endregion

    #region unity methods

    void Awake() 
    {
        _hasLoadedEntities = false;
        _hasReceivedEvents = false;

        RegisterComponent registerComponent = gameObject.AddComponent<RegisterComponent>();
        registerComponent.Id = "WorldData";

        // All boot events arrive here, but OnLoadCompleted acts only on LoadingCompleted.
        Messenger.Default.Register<BootEvent>(this, OnLoadCompleted);
    }

    void OnDestroy()
    {
        Messenger.Default.Unregister(this);

        if(_multiplayerEventDispatcher != null)
            _multiplayerEventDispatcher.OnMatchesReceived.RemoveListener(HandleMultiplayerMatchesReceived);

        if(_timeLimitedEventDispatcher != null)
        {
            _timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(HandleEventsReceived);
            _timeLimitedEventDispatcher.OnEventExpired.RemoveListener(HandleEventEnded);
        }
    }

    #endregion

    #region class methods

    /// <summary>
    /// Loads only the entities present at that moment; entities that handlers add later are not
    /// loaded here, and HasLoadedEntities stays true.
    /// </summary>
    private void OnLoadCompleted(BootEvent bootEvent) 
    {
        if (bootEvent.Type == BootEventType.LoadingCompleted)
        {
            foreach (WorldEntity entity in _entities)
                entity.Load();

            _hasLoadedEntities = true;
        }
    }

    /// <summary>
    /// Skips Side, Daily, Random and Multiplayer data: Side and Daily entities come from the event
    /// handler and Multiplayer ones from matches, while Random entities are not built here. Calling
    /// this again without UnloadEntities adds duplicates.
    /// </summary>
    public void CreateWorldEntities()
    {
        foreach (QuestEntityData entityData in DataManager.Instance.QuestDatabase.QuestEntitiesData)
        {
            if(entityData.QuestType == QuestType.Side || entityData.QuestType == QuestType.Daily)
                continue;

			if(entityData.QuestType == QuestType.Random)
				continue;

             if(entityData.QuestType == QuestType.Multiplayer)
                continue;

			
			AddWorldEntities(entityData);
        }
    }

    /// <summary>
    /// Builds one entity per location with no quest list attached. Clickability is read when the
    /// entity is created, so a later SetQuestTypeCanBeClicked leaves existing entities unchanged.
    /// </summary>
    private void AddWorldEntities(QuestEntityData entityData)
    {
        foreach (Location location in entityData.Locations)
        {
            QuestNavigationInfo questNavigationInfo = new QuestNavigationInfo(location, entityData, null);
            _entities.Add(new WorldEntity(questNavigationInfo, QuestTypeCanBeClicked(entityData.QuestType)));
        }
    }

    private bool QuestTypeCanBeClicked(QuestType questType)
    {
        bool canBeClicked = true;
        if (_questTypeCanBeClicked.ContainsKey(questType))
        {
            canBeClicked = _questTypeCanBeClicked[questType];
        }
        return canBeClicked;
    }

    /// <summary>
    /// The indexer adds or overwrites, so repeated calls keep the last value.
    /// </summary>
    public void SetQuestTypeCanBeClicked(QuestType questType, bool canBeClicked)
    {
        _questTypeCanBeClicked[questType] = canBeClicked;
    }

    /// <summary>
    /// Each entity is unloaded before the list is cleared, so none leaves the list while still
    /// loaded.
    /// </summary>
    public void UnloadEntities()
    {
        foreach (WorldEntity entity in _entities)
                entity.Unload();

        _entities.Clear();
    }

    /// <summary>
    /// Replaces every multiplayer entity: the old ones are unloaded and removed, then the new ones
    /// are appended without being loaded. Removal uses a separate list, because removing from
    /// _entities inside its own foreach would throw.
    /// </summary>
    private void HandleMultiplayerMatchesReceived(IEnumerable<Match> matches)
    {
        List<WorldEntity> multiplayerEncounters = MultiplayerManager.LoadMultiplayerEncounters(matches);

        List<WorldEntity> worldMultiplayerEncounters = new List<WorldEntity>();
        foreach(WorldEntity entity in _entities)
        {
            if(entity.QuestNavigationInfo.Data.QuestType == QuestType.Multiplayer)
            {
                entity.Unload();
                worldMultiplayerEncounters.Add(entity);
            }
        }

        worldMultiplayerEncounters.ForEach(entity => _entities.Remove(entity));

        foreach(WorldEntity entityMultiplayer in multiplayerEncounters)
            _entities.Add(entityMultiplayer);
    }
    
    /// <summary>
    /// Ignores event ids that are not tracked. For a tracked id it resets the quest's progression
    /// and last completed encounter, clears stored character positions for side quests, removes the
    /// quest's entities and drops the tracking entry.
    /// </summary>
    private void HandleEventEnded(string eventId)
    {
        if (DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIds.ContainsKey(eventId))
        {
            string eventQuestId = DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIds[eventId];

            DataManager.Instance.QuestDatabase.ResetEventQuestProgression(eventQuestId);
            DataManager.Instance.CurrentPlayer.Tracking.ClearLastEncounterCompleted(eventQuestId);

            // If no quest data matches, the player data is still reset and the tracking entry is
            // still removed.
            QuestEntityData questEntity = DataManager.Instance.QuestDatabase.QuestEntitiesData.FirstOrDefault(q => q.Id == eventQuestId);
            if (questEntity != null)
            {
                if (questEntity.QuestType == QuestType.Side)
                {
                    DataManager.Instance.CurrentPlayer.Tracking.ClearCharacterPositions(QuestType.Side);
                }
                RemoveEventQuestEntity(questEntity);
            }
            DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIds.Remove(eventId);
        }
    }

    /// <summary>
    /// For side and daily announcements whose ValueId names an existing quest, activates that
    /// quest, and removes the event when activation returns null. Afterwards every Side and Daily
    /// entity is rebuilt from EventQuestEntities, so repeated deliveries replace entities instead
    /// of duplicating them.
    /// </summary>
    private void HandleEventsReceived(IEnumerable<EventInfo> events)
    {
        _hasReceivedEvents = true;

        foreach (EventInfo eventDefinition in events)
        {
            if(eventDefinition.Event == null)
                continue;

            if (eventDefinition.Event.AnnouncementType == AnnouncementType.SideQuest ||
                eventDefinition.Event.AnnouncementType == AnnouncementType.DailyType)
            {
                if (!string.IsNullOrEmpty(eventDefinition.Event.ValueId))
                {
                    // this check do not apply to evenements without side quest or daily quest id
                    bool doesEventQuestAlreadyExist = 
                        DataManager.Instance.QuestDatabase.QuestEntitiesData.Any(
                            q => q.Id == eventDefinition.Event.ValueId);
                    // An unknown quest id is skipped without removing its event.
                    if(!doesEventQuestAlreadyExist)
                        continue;

                    QuestEntityData data;
                    data = DataManager.Instance.QuestDatabase.ActivateEventQuest(eventDefinition.Event.ValueId);
                    if (data == null)
                    {
                        DataManager.Instance.EventDatabase.RemoveEvent(eventDefinition.EventId);
                    }
                }
            }
        }

        // The rebuild runs even when no event activated a quest.
        RemoveEventQuests();

        foreach (QuestEntityData entityData in DataManager.Instance.QuestDatabase.EventQuestEntities)
        {
            AddWorldEntities(entityData);
        }
    }

    /// <summary>
    /// Unloads matching entities first and removes them afterwards, because removing inside the
    /// foreach would break the enumerator.
    /// </summary>
    private void RemoveEventQuestEntity(QuestEntityData entityData)
    {
        foreach (WorldEntity entity in _entities)
        {
            if (entityData.Id == entity.QuestNavigationInfo.Data.Id)
                entity.Unload();
        }
        _entities.RemoveAll(e => e.QuestNavigationInfo.Data.Id == entityData.Id);
    }

    /// <summary>
    /// Removes every Side and Daily entity, including ones not tied to any current event.
    /// </summary>
    private void RemoveEventQuests()
    {
        foreach(WorldEntity entity in _entities)
        {
            if(entity.QuestNavigationInfo.Data.QuestType == QuestType.Side
                || entity.QuestNavigationInfo.Data.QuestType == QuestType.Daily)
                entity.Unload();
        }
        _entities.RemoveAll(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Side 
						|| e.QuestNavigationInfo.Data.QuestType == QuestType.Daily);
    }

    #endregion
}
