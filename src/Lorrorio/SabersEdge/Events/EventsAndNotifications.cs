/*
 * Defines the payload types passed around as game notifications, plus the sound-effect channel.
 * Most classes are immutable messages: a constructor stores the data and read-only properties
 * expose it. Many carry no data at all, so the class itself is the whole message. Small
 * hierarchies (the hold notifiers, PlayerEvent, QuestEvent) let related messages share one payload
 * shape while staying distinct types. SFXEvent is the one class that does its own dispatch: it
 * builds an SFXEventStruct and raises one of two static events depending on the sound type.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Store;
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// A generic wrapper for a single value fixed at construction. T may be any type, and a null
	/// reference is stored as given.
	/// </summary>
	public class EventOneValue<T>
	{
		public EventOneValue(T value)
		{
			_value = value;
		}

		public T Value
		{
			get { return _value; }
		}

		private T _value;
	}

	/// <summary>
	/// This class carries no data; as with the other member-less classes below, the type alone is
	/// the message.
	/// </summary>
	public class ForgeUsedEvent
	{
		public ForgeUsedEvent()
		{
		}
	}
	
	public class ForgeFilledEvent
	{
		public ForgeFilledEvent()
		{
		}
	}

	public class EnemyTargetedEvent
	{
		public EnemyTargetedEvent()
		{
		}
	}

	public class AutoComboStartedEvent
	{
		public AutoComboStartedEvent()
		{
		}
	}

	public class OnGoingBackToWorldMapEvent
	{
		public OnGoingBackToWorldMapEvent()
		{
		}
	}

	public class OnGameStartEvent
	{
		public OnGameStartEvent()
		{
		}
	}

	/// <summary>
	/// Closes UnityEvent over WidgetEventType, so listeners and invokers can use one named,
	/// non-generic type.
	/// </summary>
	public class WidgetEvent : UnityEngine.Events.UnityEvent<WidgetEventType>
	{
		public WidgetEvent()
		{
		}
	}

	public class LoginEvent
	{
		public LoginEvent(LoginEventType type)
		{
			_eventType = type;
		}

		public LoginEventType Type
		{
			get { return _eventType; }
		}

		private LoginEventType _eventType;
	}

	/// <summary>
	/// The caller's sequence is kept as a reference, not copied or enumerated here, so readers of
	/// LootPackItemInfos see the source as it is when they enumerate it.
	/// </summary>
	public class OnLootPackInfoReceivedEvent
	{
		public OnLootPackInfoReceivedEvent(IEnumerable<StoreLootpack> lootPackItemInfos)
		{
			_lootPackItemInfos = lootPackItemInfos;
		}

		public IEnumerable<StoreLootpack> LootPackItemInfos
		{
			get { return _lootPackItemInfos; }
		}

		private IEnumerable<StoreLootpack> _lootPackItemInfos;
	}

	public class LootPackPurchasedEvent
	{
		public LootPackPurchasedEvent(LootCategory lootCategory)
		{
			_lootCategory = lootCategory;
		}

		public LootCategory LootCategory
		{
			get { return _lootCategory; }
		}

		private LootCategory _lootCategory;
	}

	public class LootChestSequenceFinishedEvent
	{
		public LootChestSequenceFinishedEvent () { }
	}
	
	public class GachaScreenLoadedEvent
	{
		public GachaScreenLoadedEvent () { }
	}

	/// <summary>
	/// When we need to put something on hold until some engine thread is ready to complete it.
	/// </summary>
	public class OnHoldNotifierEvent
	{
		public OnHoldNotifierEvent(bool hold)
		{
			_hold = hold;
		}

		public bool Hold
		{
			get { return _hold; }
		}

		private bool _hold;
	}

	/// <summary>
	/// The two subclasses add no data and differ only by type, separating crew and forge holds
	/// while sharing the Hold flag.
	/// </summary>
	public class OnHoldCrewNotifierEvent : OnHoldNotifierEvent
	{
		public OnHoldCrewNotifierEvent(bool hold)
			: base(hold)
		{
		}
	}

	public class OnHoldForgeNotifierEvent : OnHoldNotifierEvent
	{
		public OnHoldForgeNotifierEvent(bool hold)
			: base(hold)
		{
		}
	}

	/// <summary>
	/// The base class for player-change messages. Each subclass below carries the same Player
	/// reference and differs only in which change its type names.
	/// </summary>
	public class PlayerEvent
	{
		public PlayerEvent(Player player)
		{
			_player = player;
		}

		public Player Player
		{
			get { return _player; }
		}

		private Player _player;
	}

	public class OnPlayerCurrencyChangedEvent : PlayerEvent
	{
		public OnPlayerCurrencyChangedEvent(Player player)
			: base(player)
		{
		}
	}
	
	public class OnPlayerRegionChangedEvent : PlayerEvent
	{
		public OnPlayerRegionChangedEvent(Player player)
			: base(player)
		{
		}
	}
	
	public class OnPlayerGearChangedEvent : PlayerEvent
	{
		public OnPlayerGearChangedEvent(Player player)
			: base(player)
		{
		}
	}
	
	public class OnPlayerNewCharactersAddedEvent : PlayerEvent
	{
		public OnPlayerNewCharactersAddedEvent(Player player)
			: base(player)
		{
		}
	}

	public class OnPlayerShardChangedEvent : PlayerEvent
	{
		public OnPlayerShardChangedEvent(Player player)
			: base(player)
		{
		}
	}

	/// <summary>
	/// When the currency update is on hold until the event is read.
	/// </summary>
	public class OnHoldCurrencyUpdateEvent
	{
		/// <summary>
		/// Hold and Currency are set independently; the constructor accepts either without the
		/// other.
		/// </summary>
		public OnHoldCurrencyUpdateEvent(bool holdUpdate, Currency currency)
		{
			_holdUpdate = holdUpdate;
			_currency = currency;
		}

		public bool Hold
		{
			get { return _holdUpdate; }
		}

		public Currency Currency
		{
			get { return _currency; }
		}

		private bool _holdUpdate;
		private Currency _currency;
	}

	public class OnPlayerProfileReceivedEvent 
	{
		public OnPlayerProfileReceivedEvent(PlayerItem playerItem, StoreLocation location)
		{
			_playerItem = playerItem;
			_location = location;
		}

		public PlayerItem PlayerItem
		{
			get{ return _playerItem; }
		}

		public StoreLocation StoreLocation
		{
			get{ return _location; }
		}

		private PlayerItem _playerItem;
		private StoreLocation _location;
	}

	/// <summary>
	/// This has the same shape as PlayerEvent but does not derive from it, so a check for
	/// PlayerEvent as a base type does not match it.
	/// </summary>
	public class OnPlayerCrewUpdatedEvent
	{
		public OnPlayerCrewUpdatedEvent(Player player)
		{
			_player = player;
		}

		public Player Player
		{
			get { return _player; }
		}

		private Player _player;
	}

	/// <summary>
	/// Unlike the other payloads, this one is mutable. A sender creates it empty and fills
	/// Occupied, Character and Position through the setters, so readers see the type defaults for
	/// anything left unset.
	/// </summary>
	public class PrefightSlotChangedEvent
	{
		public PrefightSlotChangedEvent()
		{
		}

		public bool Occupied { get; set; }
		public Character Character { get; set; }
		public Point Position { get; set; }
	}

	/// <summary>
	/// QuestStartedEvent and QuestWonEvent share this QuestType payload and differ only by class.
	/// </summary>
	public class QuestEvent
	{
		public QuestEvent(QuestType questType)
		{
			_questType = questType;
		}

		public QuestType QuestType
		{
			get { return _questType; }
		}

		private QuestType _questType;
	}

	public class QuestStartedEvent : QuestEvent
	{
		public QuestStartedEvent(QuestType questType)
			: base(questType)
		{
		}
	}

	public class QuestWonEvent : QuestEvent
	{
		public QuestWonEvent(QuestType questType)
			: base(questType)
		{
		}
	}

	public class EncounterEndedEvent
	{
		public EncounterEndedEvent(bool victory)
		{
			_victory = victory;
		}

		public bool Victory
		{
			get { return _victory; }
		}

		private bool _victory;
	}

	public class ReputationRewardShownEvent
	{
		public ReputationRewardShownEvent()
		{
		}
	}

	public class OnRegionUnlockedAnimEndedEvent
	{
		public OnRegionUnlockedAnimEndedEvent()
		{
		}
	}

	/// <summary>
	/// A value bundle describing one sound request. Because it is a struct, each assignment or
	/// handler argument receives its own copy.
	/// </summary>
	public struct SFXEventStruct
	{
		public SFXEventType	EventType;
		public string		TypeString;
		public Transform 	Transform;
		public float		VolumePercentage;
		public float?		Pitch;
		public float		DelaySoundTime;
		public string		VariationName;

		/// <summary>
		/// Only type and sType are required. Volume defaults to 1.0, pitch to null, delay to 0, and
		/// transform and variation name to null.
		/// </summary>
		public SFXEventStruct(
			SFXEventType		type, 
			string				sType, 
			Transform 			transform 				= null, 
			float				volumePercentage 		= 1.0f, 
			float?				pitch					= null, 
			float				delaySoundTime			= 0.0f, 
			string				variationName			= null)
		{
			EventType 			= type;
			TypeString			= sType;
			Transform 			= transform;
			VolumePercentage	= volumePercentage;
			Pitch				= pitch;
			DelaySoundTime		= delaySoundTime;
			VariationName		= variationName;
		}
	}

	public class SFXEvent
	{
		/// <summary>
		/// Both events start with an empty delegate, so they can be invoked without a null check
		/// even when no audio handler has subscribed.
		/// </summary>
		public static event Action<SFXEventStruct> OnPlaySFXEvent		= delegate(SFXEventStruct a){};
		public static event Action<SFXEventStruct> OnPlay3DSFXEvent		= delegate(SFXEventStruct a){};

		/// <summary>
		/// This is built once in the constructor; SendSFXEvent reads its EventType to pick the
		/// channel.
		/// </summary>
		public SFXEventStruct _sfxEventStruct;

		public SFXEvent(
			SFXEventType		type, 
			string				sType, 
			Transform			sourceTrans 				= null, 
			float				volumePercentage 		= 1f, 
			float?				pitch					= null,
			float				delaySoundTime			= 0f,
			string				variationName			= null)
		{
			_sfxEventStruct = new SFXEventStruct(type, 
			                                     sType, 
			                                     sourceTrans, 
			                                     volumePercentage, 
			                                     pitch, 
			                                     delaySoundTime, 
			                                     variationName);
		}

		/// <summary>
		/// Routes by EventType: normal sounds go to OnPlaySFXEvent and 3D sounds to
		/// OnPlay3DSFXEvent, and any other value matches no case, so nothing is raised. Each call
		/// raises again with the same struct, and handlers receive a copy.
		/// </summary>
		public void SendSFXEvent()
		{
			switch(_sfxEventStruct.EventType)
			{
			case SFXEventType.SFXNormalSound:
				OnPlaySFXEvent(_sfxEventStruct);
				break;
			case SFXEventType.SFX3DSound:
				OnPlay3DSFXEvent(_sfxEventStruct);
				break;
			}
		}
	}

	public class OnPopupDismissedEvent
	{
		public OnPopupDismissedEvent()
		{
		}
	}

	public class OnNextStepEvent
	{
		public OnNextStepEvent()
		{
		}
	}

	public class OnCharacterDamagedEvent
	{
		public OnCharacterDamagedEvent()
		{
		}
	}

	public class OnCharacterDefenseEvent
	{
		public OnCharacterDefenseEvent()
		{
		}
	}

	public class OnGridStateIdleEvent
	{
		public OnGridStateIdleEvent()
		{
		}
	}

	public class OnNewTurnEvent
	{
		public OnNewTurnEvent()
		{
		}
	}

	public class OnShowTutorialEvent
	{
		public OnShowTutorialEvent()
		{
		}
	}

	public class OnPrefightPanelOpenEvent
	{
		public OnPrefightPanelOpenEvent()
		{
		}
	}

	public class OnForgePanelOpenEvent
	{
		public OnForgePanelOpenEvent()
		{
		}
	}

	public class OnForgeButtonClickedEvent
	{
		public OnForgeButtonClickedEvent()
		{
		}
	}

	public class OnPrefightDetailsOpenEvent
	{
		public OnPrefightDetailsOpenEvent()
		{
		}
	}

	public class OnPrefightDetailsCloseEvent
	{
		public OnPrefightDetailsCloseEvent()
		{
		}
	}

	public class OnWorldNavigationOpenEvent
	{
		public OnWorldNavigationOpenEvent()
		{
		}
	}

	public class SceneEvent
	{
		public SceneEvent(SceneEventType type)
		{
			_eventType = type;
		}

		public SceneEventType Type
		{
			get { return _eventType; }
		}

		private SceneEventType _eventType;
	}

	public class SwrveMessageShowEvent
	{
		public SwrveMessageShowEvent () 
		{
		}
	}

	public class SwrveMessageDismissEvent
	{
		public SwrveMessageDismissEvent () 
		{
		}
	}

	/// <summary>
	/// The id string is stored as given; null or empty is not rejected.
	/// </summary>
	public class TutorialCompletedEvent
	{
		public TutorialCompletedEvent(string tutorialId)
		{
			_tutorialId = tutorialId;
		}
		
		public string TutorialId
		{
			get { return _tutorialId; }
		}
		
		private string _tutorialId;
	}

	public class SkillTooltipOpenedEvent
	{
		public SkillTooltipOpenedEvent ()
		{
		}
	}

	public class SkillTooltipClosedEvent
	{
		public SkillTooltipClosedEvent ()
		{
		}
	}

	public class SkillUpgradePopupOpenedEvent
	{
		public SkillUpgradePopupOpenedEvent ()
		{
		}
	}

	public class FactionPopupOpenedEvent
	{
		public FactionPopupOpenedEvent ()
		{
		}
	}

	public class FactionPopupClosedEvent
	{
		public FactionPopupClosedEvent ()
		{
		}
	}

	public class AttributeTooltipOpenedEvent
	{
		public AttributeTooltipOpenedEvent()
		{
		}
	}

	public class AttributeTooltipClosedEvent
	{
		public AttributeTooltipClosedEvent()
		{
		}
	}

	public class CharacterScreenEvent
	{
		public CharacterScreenEvent()
		{
		}
	}

	public class DailyBountiesViewClosedEvent
	{
		public DailyBountiesViewClosedEvent()
		{
		}
	}
	public class XpPackPopupOpenedEvent
	{
		public XpPackPopupOpenedEvent()
		{
		}
	}
	public class XpPackPopupPackSelectedEvent
	{
		public XpPackPopupPackSelectedEvent()
		{
		}
	}
	public class XpPackPopupQuantityConfirmedEvent
	{
		public XpPackPopupQuantityConfirmedEvent()
		{	
		}
	}
	public class XpUpgradePurchasedEvent
	{
		public XpUpgradePurchasedEvent()
		{	
		}
	}
}
