/*
 * Works out on/off states for the in-game navigation, crew, loot, forge and inbox indicators and
 * publishes each through OnChangeNotifierStatus of the NotifierEventDispatcher. Player changes
 * arrive as Messenger events registered in Start. Time-limited events and inbox messages arrive
 * through dispatchers whose setters attach the listeners, so NotifierEventDispatcher and both
 * other dispatchers need to be assigned before those events fire and before OnDestroy runs. A
 * BootEvent of type LoadingCompleted triggers the first full evaluation. Free-loot timing is kept
 * in fields and polled every frame, and crew and forge states can be held so that their stored
 * value is published only when the hold is released.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Notifier
{
    public class NotifierController : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Local mirror of the inbox, used only to decide whether any message is unread.
		/// </summary>
		private List<Message> _messages = new List<Message>();

		private NotifierEventDispatcher _notifierEventDispatcher;
		private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
		private IMessageDataEventDispatcher _messageDataEventDispatcher;

		/// <summary>
		/// Latest computed crew state, kept while updates are held so it can be published when the
		/// hold ends.
		/// </summary>
		private bool _crewNotifierActive;
		private bool _holdCrewNotifierUpdate;

		/// <summary>
		/// Latest forge state, kept for the same hold-and-release behaviour as the crew state.
		/// </summary>
		private bool _forgeNotifierActive;
		private bool _holdForgeNotifierUpdate;

        /// <summary>
        /// Earliest free-pack time converted from server time; null when none is pending.
        /// </summary>
        private DateTime? _nextFreeLoot;
		/// <summary>
		/// Latches true once _nextFreeLoot has passed and stays true until the free-loot state is
		/// reset.
		/// </summary>
		private bool _hasFreeLoot;

		

		public NotifierEventDispatcher NotifierEventDispatcher
		{
			get { return _notifierEventDispatcher; }
			set { _notifierEventDispatcher = value; }
		}

		public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
		{
			get { return _timeLimitedEventDispatcher; }
			// Assigning also attaches this controller's handlers, and OnDestroy detaches them from
			// the stored instance.
			set
			{
				_timeLimitedEventDispatcher = value;
				_timeLimitedEventDispatcher.OnEventsReceived.AddListener(OnTimeLimitedEventReceived);
				_timeLimitedEventDispatcher.OnEventExpired.AddListener(OnTimeLimitedEventExired);
			}
		}

		public IMessageDataEventDispatcher MessageDataEventDispatcher
		{
			get { return _messageDataEventDispatcher; }
			set
			{
				_messageDataEventDispatcher = value;
				_messageDataEventDispatcher.OnMessagesReceived.AddListener(OnMessageReceived);
				_messageDataEventDispatcher.OnMessageDeleted.AddListener(OnMessageDeleted);
				_messageDataEventDispatcher.OnMessageUpdated.AddListener(OnMessageUpdated);
			}
		}

		private void Start()
        {
			Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
			Messenger.Default.Register<OnPlayerCurrencyChangedEvent>(this, OnPlayerCurrencyChanged);
			Messenger.Default.Register<OnPlayerRegionChangedEvent>(this, OnPlayerRegionChanged);
			Messenger.Default.Register<OnPlayerGearChangedEvent>(this, OnPlayerGearChanged);
			Messenger.Default.Register<OnPlayerNewCharactersAddedEvent>(this, OnPlayerNewCharactersAdded);
			Messenger.Default.Register<OnPlayerShardChangedEvent>(this, OnPlayerShardChanged);
			Messenger.Default.Register<OnHoldCrewNotifierEvent>(this, OnHoldCrewNotifierEvent);
			Messenger.Default.Register<OnHoldForgeNotifierEvent>(this, OnHoldForgeNotifierEvent);
			Messenger.Default.Register<CharacterSkillUpgradedEvent>(this, OnCharacterSkillUpgraded);
			Messenger.Default.Register<OnLootPackInfoReceivedEvent>(this, OnLootPackInfoReceived);
		}

		private void OnDestroy()
		{
			Messenger.Default.Unregister<BootEvent>(this, OnLoadingCompleted);
			Messenger.Default.Unregister<OnPlayerCurrencyChangedEvent>(this, OnPlayerCurrencyChanged);
			Messenger.Default.Unregister<OnPlayerRegionChangedEvent>(this, OnPlayerRegionChanged);
			Messenger.Default.Unregister<OnPlayerGearChangedEvent>(this, OnPlayerGearChanged);
			Messenger.Default.Unregister<OnPlayerNewCharactersAddedEvent>(this, OnPlayerNewCharactersAdded);
			Messenger.Default.Unregister<OnPlayerShardChangedEvent>(this, OnPlayerShardChanged);
			Messenger.Default.Unregister<OnHoldCrewNotifierEvent>(this, OnHoldCrewNotifierEvent);
			Messenger.Default.Unregister<OnHoldForgeNotifierEvent>(this, OnHoldForgeNotifierEvent);
			Messenger.Default.Unregister<CharacterSkillUpgradedEvent>(this, OnCharacterSkillUpgraded);
			Messenger.Default.Unregister<OnLootPackInfoReceivedEvent>(this, OnLootPackInfoReceived);

			_timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(OnTimeLimitedEventReceived);
			_timeLimitedEventDispatcher.OnEventExpired.RemoveListener(OnTimeLimitedEventExired);
			_messageDataEventDispatcher.OnMessagesReceived.RemoveListener(OnMessageReceived);
			_messageDataEventDispatcher.OnMessageDeleted.RemoveListener(OnMessageDeleted);

		}

		private void OnLoadingCompleted(BootEvent bootEvent)
		{
			if (bootEvent.Type == BootEventType.LoadingCompleted)
			{
				// Unregisters itself so initialization runs once even if more LoadingCompleted
				// events follow.
				Messenger.Default.Unregister<BootEvent>(this, OnLoadingCompleted);

				InitializeNotifiers();
			}
		}

		private void InitializeNotifiers()
		{
			UpdateNavigationNotifier(DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
			UpdateCrewNotifier(CharacterUpgradeReady(DataManager.Instance.CurrentPlayer));
			UpdateLootNotifier(DataManager.Instance.CurrentPlayer.Inventory.Currency);
			UpdateForgeNotifier();

			// Free-loot state is reset here and filled only when OnLootPackInfoReceived passes
			// pack info to UpdateNextFreeLoot.
			_hasFreeLoot = false;
			_nextFreeLoot = null;

			// Manually retrieve the Next free Loot information
			IEnumerable<LootPack> packs = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks();
			Services.ServiceLocator.Get<IGameLogicService>().RetrieveLootPacksInfo(packs, (GameLogicResult result, IEnumerable<StoreLootpack> packInfos) =>
			{
            });
		}

		private void Update()
		{
			// The free-loot time is checked only here, once per frame.
			CheckForFreeLoot();
		}

		private void UpdateNextFreeLoot(IEnumerable<StoreLootpack> packInfos)
		{
			_hasFreeLoot = false;
			_nextFreeLoot = null;

			// Only packs with a special purchase option and a positive next-free time count.
			List<StoreLootpack> freeLootPacks = packInfos.Where(p => p.SpecialPurchaseOption != null && p.SpecialPurchaseOption.TimeForNextFree > 0).ToList();
			if (freeLootPacks.Count > 0)
			{
				// The minimum is taken on raw server values before conversion; e.g. values for
				// 12:30 and 12:10 yield 12:10.
				double minTime = freeLootPacks.Min(p => p.SpecialPurchaseOption.TimeForNextFree);
				_nextFreeLoot = TimeTracker.ConvertServerDate(minTime);

				// Republishes loot with _hasFreeLoot now false, so the indicator follows custom
				// currency alone until CheckForFreeLoot fires; when no pack qualifies, nothing is
				// published here.
				UpdateLootNotifier(DataManager.Instance.CurrentPlayer.Inventory.Currency);
			}
		}

		private void CheckForFreeLoot()
		{
			// Fires once per pending time: with _nextFreeLoot at 12:00, frames before 12:00 do
			// nothing, the first frame at or after 12:00 sets the latch and publishes, and later
			// frames skip because _hasFreeLoot is true.
			if (!_hasFreeLoot && _nextFreeLoot != null && _nextFreeLoot <= TimeTracker.Instance.ServerTime)
			{
				_hasFreeLoot = true;
				UpdateLootNotifier(DataManager.Instance.CurrentPlayer.Inventory.Currency);
			}
		}

		private void OnPlayerCurrencyChanged(OnPlayerCurrencyChangedEvent eventData)
		{
			// A reference comparison limits these handlers to the current player; the
			// skill-upgrade handler has no such filter.
			if (eventData.Player == DataManager.Instance.CurrentPlayer)
			{
				UpdateLootNotifier(eventData.Player.Inventory.Currency);
			}
		}

		private void OnPlayerRegionChanged(OnPlayerRegionChangedEvent eventData)
		{
			if (eventData.Player == DataManager.Instance.CurrentPlayer)
			{
				UpdateNavigationNotifier(eventData.Player.Progression.CurrentRegion);
			}
		}

		private void OnPlayerGearChanged(OnPlayerGearChangedEvent eventData)
		{
			if (eventData.Player == DataManager.Instance.CurrentPlayer)
			{
				// A gear change can affect both the forge and crew indicators, so both are
				// evaluated again.
				UpdateForgeNotifier();

				// Check for new crew upgrade available
				var hasUpgradeAvailable = CharacterUpgradeReady(DataManager.Instance.CurrentPlayer);
				UpdateCrewNotifier(hasUpgradeAvailable);
			}
		}

		private void OnCharacterSkillUpgraded(CharacterSkillUpgradedEvent upgradeEvent)
		{
			// Check for new crew upgrade available
			var hasUpgradeAvailable = CharacterUpgradeReady(DataManager.Instance.CurrentPlayer);
			UpdateCrewNotifier(hasUpgradeAvailable);
		}

		private void OnPlayerNewCharactersAdded(OnPlayerNewCharactersAddedEvent eventData)
		{
			if (eventData.Player == DataManager.Instance.CurrentPlayer)
			{
				// Check for new crew upgrade available
				var hasUpgradeAvailable = CharacterUpgradeReady(DataManager.Instance.CurrentPlayer);
				UpdateCrewNotifier(hasUpgradeAvailable);
			}
		}

		private bool CharacterUpgradeReady(Player player)
		{
			// Scans the crew of DataManager's current player and stops at the first character
			// ready to upgrade; an empty crew yields false.
			foreach (var character in DataManager.Instance.CurrentPlayer.Crew.AllCharacters)
			{
				if (character.IsReadyToUpgrade())
				{
					return true;
				}
			}
			return false;
		}

		private void OnPlayerShardChanged(OnPlayerShardChangedEvent eventData)
		{
			if (eventData.Player == DataManager.Instance.CurrentPlayer)
			{
				// Check for new crew upgrade available
				var hasUpgradeAvailable = CharacterUpgradeReady(DataManager.Instance.CurrentPlayer);
				UpdateCrewNotifier(hasUpgradeAvailable);
			}
		}

		private void OnTimeLimitedEventReceived(IEnumerable<EventInfo> events)
		{
			UpdateNavigationNotifier(DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		}

		private void OnTimeLimitedEventExired(string eventdefinitionId)
		{
			UpdateNavigationNotifier(DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		}

		private void OnMessageReceived(IEnumerable<Message> messages)
		{
			// Messages are appended as they arrive and are not merged by Id.
			_messages.AddRange(messages);
			UpdateInboxNotifier();
		}

		private void OnMessageDeleted(Message message)
		{
			// Matched by Id; the inbox state is recomputed even when no match is found.
			var listMessage = _messages.Find(m => m.Id == message.Id);
			if (listMessage != null)
			{
				_messages.Remove(listMessage);
			}
			UpdateInboxNotifier();
		}

		private void OnMessageUpdated(Message message)
		{
			var listMessage = _messages.Find(m => m.Id == message.Id);
			if (listMessage != null)
			{
				listMessage.Update(message);
			}
			UpdateInboxNotifier();
		}

		private void OnHoldCrewNotifierEvent(OnHoldCrewNotifierEvent eventData)
		{
			// While held, crew updates only change _crewNotifierActive; releasing the hold
			// publishes that last stored value at once.
			_holdCrewNotifierUpdate = eventData.Hold;
			if (!_holdCrewNotifierUpdate)
			{
				_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Crew, _crewNotifierActive);
			}
		}

		private void OnHoldForgeNotifierEvent(OnHoldForgeNotifierEvent eventData)
		{
			_holdForgeNotifierUpdate = eventData.Hold;
			if (!_holdForgeNotifierUpdate)
			{
				_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Forge, _forgeNotifierActive);
			}
		}
		private void OnLootPackInfoReceived(OnLootPackInfoReceivedEvent eventData)
		{
			UpdateNextFreeLoot(eventData.LootPackItemInfos);
		}

		private void UpdateNavigationNotifier(RegionType currentRegionType)
		{
			Region regionInfo = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == currentRegionType);

			// 1 when a main quest exists and its first location lies outside the current region.
			// regionInfo is read only in that case, so the current region must then exist in the
			// region database and the quest must have at least one location.
			int showNewQuest = DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity() != null
				&& DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity().Locations[0].Region != regionInfo.Type ? 1 : 0;

			bool showEnergy = DataManager.Instance.CurrentPlayer.Progression.WorldTravelUnlocked;

			// E.g. travel unlocked, with the player in one region and the quest in another, gives
			// true; if either condition is false, the result is false.
			_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Navigation, (showEnergy && showNewQuest > 0));
		}

		private void UpdateCrewNotifier(bool activate)
		{
			_crewNotifierActive = activate;
			if (!_holdCrewNotifierUpdate)
			{
				_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Crew, activate);
			}
		}

		private void UpdateLootNotifier(Currency currency)
		{
            // Active when a free pack is available or the currency reports custom currency.
            _notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Loot, _hasFreeLoot || currency.HasCustomCurrency());
		}

		private void UpdateForgeNotifier()
		{
			// The forge state is set to inactive here and published unless held.
			_forgeNotifierActive = false;
			if (!_holdForgeNotifierUpdate)
			{
				_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Forge, _forgeNotifierActive);
			}
		}

		private void UpdateInboxNotifier()
		{
			// Stops at the first unread message; the result is true only if the message box is
			// also unlocked.
			bool hasUnread = false;
			foreach (Message currentMessage in _messages)
			{
				if (!currentMessage.IsRead())
				{
					hasUnread = true;
					break;
				}
			}
			bool inboxUnlocked = DataManager.Instance.CurrentPlayer.Progression.MessageBoxUnlocked;
			_notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Inbox,  (inboxUnlocked && hasUnread));
		}
	}
}
