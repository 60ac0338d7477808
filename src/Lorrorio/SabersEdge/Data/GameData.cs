/*
 * Holds the game's definition tables as one Apache Thrift struct and converts it to and from any
 * TProtocol. Each of the seventy members is a nullable reference paired with a flag in the Isset
 * struct. The property setters raise the flag. Read walks the incoming fields by numeric ID and
 * fills members through those setters, while Write and ToString emit only members whose value is
 * non-null and whose flag is raised. Three members hold a single struct (IDs 1, 2 and 29) and the
 * rest hold lists of structs, whose elements convert themselves through their own Read and Write.
 * Read expects the protocol to sit at the start of a GameData struct and leaves it just past the
 * struct's end, and Write produces the layout Read expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class GameData : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the seventy wire fields, each null until assigned. Assigning one of these
    /// fields directly does not touch its flag in __isset. Read, Write and ToString all reach
    /// members through the properties, so a value stored here without raising its flag is ignored
    /// by Write and ToString.
    /// </summary>
    private DesignConfiguration _designConfiguration;
    private GameConfiguration _gameConfiguration;
    /// <summary>
    /// List members are replaced wholesale whenever their field arrives, never appended to. A
    /// caller still holding the list from before a Read keeps the old contents, unaffected by the
    /// new data.
    /// </summary>
    private List<Character> _characters;
    private List<ScenarioType> _scenarioTypes;
    private List<Encounter> _encounters;
    private List<Enemy> _enemies;
    private List<Faction> _factions;
    private List<GearVisual> _gearVisuals;
    private List<IAPItem> _iapItems;
    private List<IAPVisual> _iapVisuals;
    private List<Location> _locations;
    private List<LootPack> _lootPacks;
    private List<LootTable> _lootTables;
    private List<Quest> _quests;
    private List<QuestEntityData> _questEntitiesData;
    private List<Region> _regions;
    private List<SpecialType> _specialTypes;
    private List<TileType> _tileTypes;
    private List<WeaponType> _weaponTypes;
    private List<AchievementData> _achievementsData;
    /// <summary>
    /// Declared here among the early members but carried on the wire as field 70, the last ID that
    /// Read and Write handle. Declaration order has no effect on serialization; Write fixes the
    /// order by the sequence of its own if-blocks, which run in ascending ID order.
    /// </summary>
    private List<Event> _eventsData;
    private List<Reward> _rewards;
    private List<DailyBountiesData> _dailyBountiesData;
    private List<PowerRegulator> _powerRegulators;
    private List<RandomEncounterDialogue> _randomEncounterDialogues;
    private List<XpPack> _xpPacks;
    private List<StatsTypeInfo> _statsTypeInfos;
    private List<GridConfiguration> _gridConfigurations;
    private List<PrefightTip> _prefightTips;
    /// <summary>
    /// One of three members that hold a single struct rather than a list; the other two are the
    /// design and game configurations. On the wire it is field 29 with type Struct.
    /// </summary>
    private LoadingTips _loadingTips;
    private List<LocalizationInfo> _localizationInfos;
    private List<CharacterProfileInfo> _characterProfileInfos;
    private List<CharacterClass> _characterClasses;
    private List<RarityLevelConfiguration> _rarityLevelConfigurations;
    private List<CombatStatsRatios> _combatStatsRatios;
    private List<Skill> _skills;
    private List<CurrencyVisual> _currencyVisuals;
    private List<CustomCurrency> _customCurrencies;
    private List<LootPackOption> _lootPackOptions;
    private List<Subscription> _subscriptions;
    private List<RankConfiguration> _rankConfigurations;
    private List<CharacterConfiguration> _characterConfigurations;
    private List<GearConfiguration> _gearConfigurations;
    private List<AIConfiguration> _aiConfigurations;
    private List<CommandConfiguration> _commandConfigurations;
    private List<EncounterConfiguration> _encounterConfigurations;
    private List<EnvironmentsConfiguration> _environmentsConfigurations;
    private List<GameplayConfiguration> _gameplayConfigurations;
    private List<NotificationConfiguration> _notificationConfigurations;
    private List<RandomEncounterConfiguration> _randomEncounterConfigurations;
    private List<RewardsConfiguration> _rewardsConfigurations;
    private List<StoreConfiguration> _storeConfigurations;
    private List<UIConfiguration> _uiConfigurations;
    private List<UnlockConfiguration> _unlockConfigurations;
    private List<UpgradeConfiguration> _upgradeConfigurations;
    private List<AIDifficulty> _aiDifficulties;
    private List<PromotionData> _promotionsData;
    private List<BuffInfo> _buffInfos;
    private List<BuffData> _buffDatas;
    private List<BuffEffectModifierStat> _buffEffectModifierStats;
    private List<BuffEffectPreventAbilityType> _buffEffectPreventAbilityTypes;
    private List<BuffEffectRemoveActionPoints> _buffEffectRemoveActionPoints;
    private List<SkillEffectTypeAttackReversal> _skillEffectTypeAttackReversals;
    private List<SkillEffectTypeBoardSwap> _skillEffectTypeBoardSwaps;
    private List<SkillEffectConditionAttackType> _skillEffectConditionAttackTypes;
    private List<SkillEffectConditionCharacterProfile> _skillEffectConditionCharacterProfiles;
    private List<SkillEffectConditionCriticalHit> _skillEffectConditionCriticalHits;
    private List<SkillEffectConditionFocusAction> _skillEffectConditionFocusActions;
    private List<SkillEffectConditionFumbled> _skillEffectConditionFumbleds;
    private List<SkillEffectConditionHealthRatio> _skillEffectConditionHealthRatios;

    /// <summary>
    /// Per-member presence flags. Because this is a public field of struct type, a flag can be
    /// changed in place, for example data.__isset.characters = false, so that Write and ToString
    /// skip a member without clearing its value. Copying __isset into a local variable gives an
    /// independent copy, and changes made to that copy do not reach this object.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Wire field 1, a single nested struct. The setter raises __isset.designConfiguration
    /// unconditionally, even for null, and no member of the class lowers it again. Write and
    /// ToString still skip the member while it is null, because they test both the value and the
    /// flag.
    /// </summary>
    public DesignConfiguration DesignConfiguration
    {
      get
      {
        return _designConfiguration;
      }
      set
      {
        __isset.designConfiguration = true;
        this._designConfiguration = value;
      }
    }

    /// <summary>
    /// Wire field 2, a single struct. ToString shows it through the object's own ToString, so the
    /// detail printed for it depends on GameConfiguration rather than on GameData.
    /// </summary>
    public GameConfiguration GameConfiguration
    {
      get
      {
        return _gameConfiguration;
      }
      set
      {
        __isset.gameConfiguration = true;
        this._gameConfiguration = value;
      }
    }

    /// <summary>
    /// Wire field 3, the first list member. From here on, every list is written with element type
    /// Struct and a length equal to its Count at the moment Write reaches it. The setter stores the
    /// caller's list reference itself, so the caller and this GameData share one list afterwards.
    /// </summary>
    public List<Character> Characters
    {
      get
      {
        return _characters;
      }
      set
      {
        __isset.characters = true;
        this._characters = value;
      }
    }

    /// <summary>
    /// Wire field 4. Null and empty are kept apart. An empty list with its flag raised goes out as
    /// a zero-length list, while null is not written at all. Read turns a zero-length list back
    /// into a new empty List, not null.
    /// </summary>
    public List<ScenarioType> ScenarioTypes
    {
      get
      {
        return _scenarioTypes;
      }
      set
      {
        __isset.scenarioTypes = true;
        this._scenarioTypes = value;
      }
    }

    /// <summary>
    /// Wire field 5. The getter hands out the stored list itself, so adding or removing entries
    /// through it changes what Write emits without a new assignment. The flag only has to have been
    /// raised once, by the setter or by Read.
    /// </summary>
    public List<Encounter> Encounters
    {
      get
      {
        return _encounters;
      }
      set
      {
        __isset.encounters = true;
        this._encounters = value;
      }
    }

    /// <summary>
    /// Wire field 6. A null element inside this list reaches the element Write call in the write
    /// loop and throws NullReferenceException. By then, the list header announcing the full Count
    /// has already gone out to the protocol.
    /// </summary>
    public List<Enemy> Enemies
    {
      get
      {
        return _enemies;
      }
      set
      {
        __isset.enemies = true;
        this._enemies = value;
      }
    }

    /// <summary>
    /// Wire field 7. When the input lacks field 7, or carries it under a type other than List, Read
    /// leaves both this value and __isset.factions as they were before the call.
    /// </summary>
    public List<Faction> Factions
    {
      get
      {
        return _factions;
      }
      set
      {
        __isset.factions = true;
        this._factions = value;
      }
    }

    /// <summary>
    /// Wire field 8. Changing this list from another thread while Write is enumerating it makes the
    /// foreach throw InvalidOperationException. No member of the class takes a lock around Read,
    /// Write or the setters.
    /// </summary>
    public List<GearVisual> GearVisuals
    {
      get
      {
        return _gearVisuals;
      }
      set
      {
        __isset.gearVisuals = true;
        this._gearVisuals = value;
      }
    }

    /// <summary>
    /// Wire field 9. Write labels it iapItems in TField.Name, but Read matches incoming fields by
    /// numeric ID alone. Renaming the property or that string leaves decoding unchanged; changing
    /// the ID does not.
    /// </summary>
    public List<IAPItem> IapItems
    {
      get
      {
        return _iapItems;
      }
      set
      {
        __isset.iapItems = true;
        this._iapItems = value;
      }
    }

    /// <summary>
    /// Wire field 10. Read sets no upper bound of its own on list sizes. It loops exactly the Count
    /// from the list header: zero elements for a count of zero, and n elements, in order, for a
    /// count of n.
    /// </summary>
    public List<IAPVisual> IapVisuals
    {
      get
      {
        return _iapVisuals;
      }
      set
      {
        __isset.iapVisuals = true;
        this._iapVisuals = value;
      }
    }

    /// <summary>
    /// Wire field 11. Element order survives a round trip, since Read appends in arrival order and
    /// Write emits in list order. Code that indexes into this list can rely on that order being
    /// kept.
    /// </summary>
    public List<Location> Locations
    {
      get
      {
        return _locations;
      }
      set
      {
        __isset.locations = true;
        this._locations = value;
      }
    }

    /// <summary>
    /// Wire field 12. Repeated or duplicate entries are kept as they are; no code here compares
    /// elements, checks keys or removes repeats in any list member.
    /// </summary>
    public List<LootPack> LootPacks
    {
      get
      {
        return _lootPacks;
      }
      set
      {
        __isset.lootPacks = true;
        this._lootPacks = value;
      }
    }

    /// <summary>
    /// Wire field 13. If the same input carries field 13 twice, the second occurrence replaces the
    /// list built from the first, because each occurrence starts from a new List instead of
    /// appending.
    /// </summary>
    public List<LootTable> LootTables
    {
      get
      {
        return _lootTables;
      }
      set
      {
        __isset.lootTables = true;
        this._lootTables = value;
      }
    }

    /// <summary>
    /// Wire field 14. Setting this to null after a Read leaves __isset.quests true. Even so, Write
    /// skips field 14 and ToString drops the Quests entry, because both also test for null.
    /// </summary>
    public List<Quest> Quests
    {
      get
      {
        return _quests;
      }
      set
      {
        __isset.quests = true;
        this._quests = value;
      }
    }

    /// <summary>
    /// Wire field 15. GameData adds no framing between list elements. It relies on each element's
    /// Read consuming exactly its own nested struct, so that the next element, or the closing
    /// ReadListEnd, starts at the right place.
    /// </summary>
    public List<QuestEntityData> QuestEntitiesData
    {
      get
      {
        return _questEntitiesData;
      }
      set
      {
        __isset.questEntitiesData = true;
        this._questEntitiesData = value;
      }
    }

    /// <summary>
    /// Wire field 16. A caller who keeps the reference returned by this getter sees later changes
    /// made through it. It does not see a later Read, which installs a different list.
    /// </summary>
    public List<Region> Regions
    {
      get
      {
        return _regions;
      }
      set
      {
        __isset.regions = true;
        this._regions = value;
      }
    }

    /// <summary>
    /// Wire field 17. Assigning the same list object to two GameData instances makes both write the
    /// same elements; nothing copies the list on assignment or on Write.
    /// </summary>
    public List<SpecialType> SpecialTypes
    {
      get
      {
        return _specialTypes;
      }
      set
      {
        __isset.specialTypes = true;
        this._specialTypes = value;
      }
    }

    /// <summary>
    /// Wire field 18. Read builds each element with the parameterless constructor before calling
    /// the element's Read. Any element field absent from the input keeps the value that constructor
    /// left in it.
    /// </summary>
    public List<TileType> TileTypes
    {
      get
      {
        return _tileTypes;
      }
      set
      {
        __isset.tileTypes = true;
        this._tileTypes = value;
      }
    }

    /// <summary>
    /// Wire field 19. Read assigns the empty list to this property before reading any element. An
    /// exception partway through therefore leaves the property pointing at a list that holds only
    /// the elements read so far.
    /// </summary>
    public List<WeaponType> WeaponTypes
    {
      get
      {
        return _weaponTypes;
      }
      set
      {
        __isset.weaponTypes = true;
        this._weaponTypes = value;
      }
    }

    /// <summary>
    /// Wire field 20. Field 21 follows it on the wire, since Write emits blocks in ascending ID
    /// order even though the private fields are declared in a slightly different order.
    /// </summary>
    public List<AchievementData> AchievementsData
    {
      get
      {
        return _achievementsData;
      }
      set
      {
        __isset.achievementsData = true;
        this._achievementsData = value;
      }
    }

    /// <summary>
    /// Wire field 21. Calling Clear on the list keeps it non-null and flagged, so Write still emits
    /// field 21 as an empty list. Assigning null is what removes it from the output.
    /// </summary>
    public List<Reward> Rewards
    {
      get
      {
        return _rewards;
      }
      set
      {
        __isset.rewards = true;
        this._rewards = value;
      }
    }

    /// <summary>
    /// Wire field 22. The property shares its name with its element type. Inside this class, a type
    /// position such as the generic argument or a foreach variable type means the element type,
    /// while an expression such as DailyBountiesData.Add means this property.
    /// </summary>
    public List<DailyBountiesData> DailyBountiesData
    {
      get
      {
        return _dailyBountiesData;
      }
      set
      {
        __isset.dailyBountiesData = true;
        this._dailyBountiesData = value;
      }
    }

    /// <summary>
    /// Wire field 23. Each element writes itself through its own Write inside the list, so the
    /// element's own fields never appear in GameData's code.
    /// </summary>
    public List<PowerRegulator> PowerRegulators
    {
      get
      {
        return _powerRegulators;
      }
      set
      {
        __isset.powerRegulators = true;
        this._powerRegulators = value;
      }
    }

    /// <summary>
    /// Wire field 24. A protocol error inside an element aborts the whole Read, since Read catches
    /// nothing. Members decoded before the failure stay set, and those after it keep their earlier
    /// values.
    /// </summary>
    public List<RandomEncounterDialogue> RandomEncounterDialogues
    {
      get
      {
        return _randomEncounterDialogues;
      }
      set
      {
        __isset.randomEncounterDialogues = true;
        this._randomEncounterDialogues = value;
      }
    }

    /// <summary>
    /// Wire field 25. Read never resets members first, so reading into an instance that already
    /// holds data merges the two. Fields present in the input replace old values, and fields absent
    /// from it keep the old ones.
    /// </summary>
    public List<XpPack> XpPacks
    {
      get
      {
        return _xpPacks;
      }
      set
      {
        __isset.xpPacks = true;
        this._xpPacks = value;
      }
    }

    /// <summary>
    /// Wire field 26. To get a fresh copy without stale members, call Read on a newly constructed
    /// GameData rather than on an existing one, because no member is cleared at the start of Read.
    /// </summary>
    public List<StatsTypeInfo> StatsTypeInfos
    {
      get
      {
        return _statsTypeInfos;
      }
      set
      {
        __isset.statsTypeInfos = true;
        this._statsTypeInfos = value;
      }
    }

    /// <summary>
    /// Wire field 27. Its Read case has the same shape as every list case: check that the incoming
    /// type is List, create the list, read Count elements, then close the list. A change to that
    /// shape needs the same change in the matching Write block.
    /// </summary>
    public List<GridConfiguration> GridConfigurations
    {
      get
      {
        return _gridConfigurations;
      }
      set
      {
        __isset.gridConfigurations = true;
        this._gridConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 28, the last list before the single-struct field 29. Write emits the two in that
    /// order because its blocks run in ascending ID order.
    /// </summary>
    public List<PrefightTip> PrefightTips
    {
      get
      {
        return _prefightTips;
      }
      set
      {
        __isset.prefightTips = true;
        this._prefightTips = value;
      }
    }

    /// <summary>
    /// Wire field 29, a single struct whose property shares its type's name. In new LoadingTips()
    /// the name means the type; in LoadingTips.Read or LoadingTips.Write it means the instance held
    /// by this property.
    /// </summary>
    public LoadingTips LoadingTips
    {
      get
      {
        return _loadingTips;
      }
      set
      {
        __isset.loadingTips = true;
        this._loadingTips = value;
      }
    }

    /// <summary>
    /// Wire field 30. A list field sent under type Struct, or a struct field sent under type List,
    /// is skipped by Read rather than reinterpreted. Such a mismatch leaves the member unchanged
    /// instead of throwing.
    /// </summary>
    public List<LocalizationInfo> LocalizationInfos
    {
      get
      {
        return _localizationInfos;
      }
      set
      {
        __isset.localizationInfos = true;
        this._localizationInfos = value;
      }
    }

    /// <summary>
    /// Wire field 31. ToString shows only this list's type name, not its elements. It appends the
    /// List object, and List's own ToString returns the type name.
    /// </summary>
    public List<CharacterProfileInfo> CharacterProfileInfos
    {
      get
      {
        return _characterProfileInfos;
      }
      set
      {
        __isset.characterProfileInfos = true;
        this._characterProfileInfos = value;
      }
    }

    /// <summary>
    /// Wire field 32. Every list member follows the same presence rule: written only when non-null
    /// and flagged, read only when tagged List, and otherwise left untouched by Read.
    /// </summary>
    public List<CharacterClass> CharacterClasses
    {
      get
      {
        return _characterClasses;
      }
      set
      {
        __isset.characterClasses = true;
        this._characterClasses = value;
      }
    }

    /// <summary>
    /// Wire field 33. Value and flag are separate. __isset.rarityLevelConfigurations shows whether
    /// the setter or Read has assigned the member, and a zero-length list means the field arrived
    /// empty rather than missing.
    /// </summary>
    public List<RarityLevelConfiguration> RarityLevelConfigurations
    {
      get
      {
        return _rarityLevelConfigurations;
      }
      set
      {
        __isset.rarityLevelConfigurations = true;
        this._rarityLevelConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 34. As with field 22, the property and its element type share the name
    /// CombatStatsRatios. Type positions resolve to the element type, and expressions such as
    /// CombatStatsRatios.Count resolve to this property.
    /// </summary>
    public List<CombatStatsRatios> CombatStatsRatios
    {
      get
      {
        return _combatStatsRatios;
      }
      set
      {
        __isset.combatStatsRatios = true;
        this._combatStatsRatios = value;
      }
    }

    /// <summary>
    /// Wire field 35. The skill-effect type and condition lists in fields 62 to 69 are separate
    /// members. Nothing here links their elements to entries in this list or checks references
    /// between them.
    /// </summary>
    public List<Skill> Skills
    {
      get
      {
        return _skills;
      }
      set
      {
        __isset.skills = true;
        this._skills = value;
      }
    }

    /// <summary>
    /// Wire field 36. Assigning a new list replaces only the stored reference. The old list object
    /// is not cleared and stays usable for anyone still holding it.
    /// </summary>
    public List<CurrencyVisual> CurrencyVisuals
    {
      get
      {
        return _currencyVisuals;
      }
      set
      {
        __isset.currencyVisuals = true;
        this._currencyVisuals = value;
      }
    }

    /// <summary>
    /// Wire field 37. Getting the property never creates a list. It returns null until the setter
    /// or Read has supplied one, so callers must check before enumerating.
    /// </summary>
    public List<CustomCurrency> CustomCurrencies
    {
      get
      {
        return _customCurrencies;
      }
      set
      {
        __isset.customCurrencies = true;
        this._customCurrencies = value;
      }
    }

    /// <summary>
    /// Wire field 38, kept apart from LootPacks (field 12). Read fills each member from its own ID,
    /// so an input lacking one leaves the other unaffected.
    /// </summary>
    public List<LootPackOption> LootPackOptions
    {
      get
      {
        return _lootPackOptions;
      }
      set
      {
        __isset.lootPackOptions = true;
        this._lootPackOptions = value;
      }
    }

    /// <summary>
    /// Wire field 39. ToString labels its entry Subscriptions, the property name, while Write
    /// labels the field subscriptions. Read consults neither label.
    /// </summary>
    public List<Subscription> Subscriptions
    {
      get
      {
        return _subscriptions;
      }
      set
      {
        __isset.subscriptions = true;
        this._subscriptions = value;
      }
    }

    /// <summary>
    /// Wire field 40, the first of the configuration lists in fields 40 to 54. Each of them is read
    /// and written with the same List-of-Struct pattern.
    /// </summary>
    public List<RankConfiguration> RankConfigurations
    {
      get
      {
        return _rankConfigurations;
      }
      set
      {
        __isset.rankConfigurations = true;
        this._rankConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 41. Read and Write call exactly three things on every element: a parameterless
    /// constructor, Read taking the protocol, and Write taking the protocol. The element type must
    /// supply all three.
    /// </summary>
    public List<CharacterConfiguration> CharacterConfigurations
    {
      get
      {
        return _characterConfigurations;
      }
      set
      {
        __isset.characterConfigurations = true;
        this._characterConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 42. Write checks the value and the flag each time it runs. Toggling
    /// __isset.gearConfigurations between writes therefore decides whether this list is emitted,
    /// without touching the list.
    /// </summary>
    public List<GearConfiguration> GearConfigurations
    {
      get
      {
        return _gearConfigurations;
      }
      set
      {
        __isset.gearConfigurations = true;
        this._gearConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 43. The binary and compact protocols put only the type and ID in a field header,
    /// so a reader using those protocols does not rely on the aiConfigurations string that Write
    /// sets.
    /// </summary>
    public List<AIConfiguration> AiConfigurations
    {
      get
      {
        return _aiConfigurations;
      }
      set
      {
        __isset.aiConfigurations = true;
        this._aiConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 44. An empty incoming list still replaces any list held before the Read. The
    /// member becomes a new empty List with its flag raised.
    /// </summary>
    public List<CommandConfiguration> CommandConfigurations
    {
      get
      {
        return _commandConfigurations;
      }
      set
      {
        __isset.commandConfigurations = true;
        this._commandConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 45, separate from Encounters (field 5). Read handles fields by ID in whatever
    /// order the stream presents them, so the two may arrive in either order.
    /// </summary>
    public List<EncounterConfiguration> EncounterConfigurations
    {
      get
      {
        return _encounterConfigurations;
      }
      set
      {
        __isset.encounterConfigurations = true;
        this._encounterConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 46. Read accepts fields in any order, but Write always emits ascending IDs.
    /// Output from Write therefore need not match, byte for byte, an input whose fields came in a
    /// different order.
    /// </summary>
    public List<EnvironmentsConfiguration> EnvironmentsConfigurations
    {
      get
      {
        return _environmentsConfigurations;
      }
      set
      {
        __isset.environmentsConfigurations = true;
        this._environmentsConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 47. Callers may insert the same GameplayConfiguration object at two positions.
    /// Write then writes it twice, and a later Read produces two separate objects.
    /// </summary>
    public List<GameplayConfiguration> GameplayConfigurations
    {
      get
      {
        return _gameplayConfigurations;
      }
      set
      {
        __isset.gameplayConfigurations = true;
        this._gameplayConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 48. The getter and setter do no validation, so any list can be stored, including
    /// one that contains null entries. Those nulls only cause trouble when Write reaches them.
    /// </summary>
    public List<NotificationConfiguration> NotificationConfigurations
    {
      get
      {
        return _notificationConfigurations;
      }
      set
      {
        __isset.notificationConfigurations = true;
        this._notificationConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 49, decoded independently of RandomEncounterDialogues (field 24). Input carrying
    /// one list and not the other loads the one it carries.
    /// </summary>
    public List<RandomEncounterConfiguration> RandomEncounterConfigurations
    {
      get
      {
        return _randomEncounterConfigurations;
      }
      set
      {
        __isset.randomEncounterConfigurations = true;
        this._randomEncounterConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 50. Write takes the count once, at WriteListBegin, and then writes every element
    /// the foreach visits. The two agree only if the list is not changed in between.
    /// </summary>
    public List<RewardsConfiguration> RewardsConfigurations
    {
      get
      {
        return _rewardsConfigurations;
      }
      set
      {
        __isset.rewardsConfigurations = true;
        this._rewardsConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 51. Read creates the new list with List's default capacity rather than sizing it
    /// from the header; only the number of loop iterations comes from the header's Count.
    /// </summary>
    public List<StoreConfiguration> StoreConfigurations
    {
      get
      {
        return _storeConfigurations;
      }
      set
      {
        __isset.storeConfigurations = true;
        this._storeConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 52. A caller who wants the field absent from Write's output must set it to null
    /// or lower __isset.uiConfigurations. Clearing the list still sends a zero-length list.
    /// </summary>
    public List<UIConfiguration> UiConfigurations
    {
      get
      {
        return _uiConfigurations;
      }
      set
      {
        __isset.uiConfigurations = true;
        this._uiConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 53. Each element's Read is given the same protocol object and consumes its struct
    /// from the shared stream position. GameData never rewinds or buffers between elements.
    /// </summary>
    public List<UnlockConfiguration> UnlockConfigurations
    {
      get
      {
        return _unlockConfigurations;
      }
      set
      {
        __isset.unlockConfigurations = true;
        this._unlockConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 54, the last of the configuration lists that start at field 40. Field 55 follows
    /// it directly in both Read and Write.
    /// </summary>
    public List<UpgradeConfiguration> UpgradeConfigurations
    {
      get
      {
        return _upgradeConfigurations;
      }
      set
      {
        __isset.upgradeConfigurations = true;
        this._upgradeConfigurations = value;
      }
    }

    /// <summary>
    /// Wire field 55. Its property is declared just before EventsData, yet on the wire field 56,
    /// PromotionsData, comes next, and EventsData is sent last as field 70.
    /// </summary>
    public List<AIDifficulty> AiDifficulties
    {
      get
      {
        return _aiDifficulties;
      }
      set
      {
        __isset.aiDifficulties = true;
        this._aiDifficulties = value;
      }
    }

    /// <summary>
    /// The time-limited events' definitions, which the server's running events name.
    /// </summary>
    public List<Event> EventsData
    {
      // Wire field 70, read in the final case of Read and written in the final block of Write,
      // just before the stop marker. Its presence flag is __isset.eventsData.
      get
      {
        return _eventsData;
      }
      set
      {
        __isset.eventsData = true;
        this._eventsData = value;
      }
    }

    /// <summary>
    /// Wire field 56, which starts the promotion, buff and skill-effect group that continues
    /// through field 69.
    /// </summary>
    public List<PromotionData> PromotionsData
    {
      get
      {
        return _promotionsData;
      }
      set
      {
        __isset.promotionsData = true;
        this._promotionsData = value;
      }
    }

    /// <summary>
    /// Wire field 57. BuffInfos and BuffDatas (field 58) are independent lists. Each arrives under
    /// its own ID, so input carrying only one leaves the other as it was.
    /// </summary>
    public List<BuffInfo> BuffInfos
    {
      get
      {
        return _buffInfos;
      }
      set
      {
        __isset.buffInfos = true;
        this._buffInfos = value;
      }
    }

    /// <summary>
    /// Wire field 58. Write reads the property at the moment it is called, so a list swapped in
    /// just before a Write is the one sent.
    /// </summary>
    public List<BuffData> BuffDatas
    {
      get
      {
        return _buffDatas;
      }
      set
      {
        __isset.buffDatas = true;
        this._buffDatas = value;
      }
    }

    /// <summary>
    /// Wire field 59, the first of three buff-effect lists (fields 59 to 61), which are read and
    /// written one after another in ID order.
    /// </summary>
    public List<BuffEffectModifierStat> BuffEffectModifierStats
    {
      get
      {
        return _buffEffectModifierStats;
      }
      set
      {
        __isset.buffEffectModifierStats = true;
        this._buffEffectModifierStats = value;
      }
    }

    /// <summary>
    /// Wire field 60. If this field arrives as a non-list type, TProtocolUtil.Skip consumes its
    /// whole value, so the next field header is read from the correct position.
    /// </summary>
    public List<BuffEffectPreventAbilityType> BuffEffectPreventAbilityTypes
    {
      get
      {
        return _buffEffectPreventAbilityTypes;
      }
      set
      {
        __isset.buffEffectPreventAbilityTypes = true;
        this._buffEffectPreventAbilityTypes = value;
      }
    }

    /// <summary>
    /// Wire field 61. The property name equals its element type's name. Case 61 in Read and the
    /// foreach in Write resolve that name to the type in type positions and to this property in
    /// expressions.
    /// </summary>
    public List<BuffEffectRemoveActionPoints> BuffEffectRemoveActionPoints
    {
      get
      {
        return _buffEffectRemoveActionPoints;
      }
      set
      {
        __isset.buffEffectRemoveActionPoints = true;
        this._buffEffectRemoveActionPoints = value;
      }
    }

    /// <summary>
    /// Wire field 62, the first of the two skill-effect type lists (62 and 63), which precede the
    /// six condition lists in fields 64 to 69.
    /// </summary>
    public List<SkillEffectTypeAttackReversal> SkillEffectTypeAttackReversals
    {
      get
      {
        return _skillEffectTypeAttackReversals;
      }
      set
      {
        __isset.skillEffectTypeAttackReversals = true;
        this._skillEffectTypeAttackReversals = value;
      }
    }

    /// <summary>
    /// Wire field 63. An input may carry this field without field 62 or any condition list; Read
    /// imposes no dependency between these members.
    /// </summary>
    public List<SkillEffectTypeBoardSwap> SkillEffectTypeBoardSwaps
    {
      get
      {
        return _skillEffectTypeBoardSwaps;
      }
      set
      {
        __isset.skillEffectTypeBoardSwaps = true;
        this._skillEffectTypeBoardSwaps = value;
      }
    }

    /// <summary>
    /// Wire field 64, the first of six skill-effect condition lists, fields 64 to 69. Each is
    /// handled by an identical case in Read and an identical block in Write.
    /// </summary>
    public List<SkillEffectConditionAttackType> SkillEffectConditionAttackTypes
    {
      get
      {
        return _skillEffectConditionAttackTypes;
      }
      set
      {
        __isset.skillEffectConditionAttackTypes = true;
        this._skillEffectConditionAttackTypes = value;
      }
    }

    /// <summary>
    /// Wire field 65. Read goes through this setter, so after a successful decode of field 65,
    /// __isset.skillEffectConditionCharacterProfiles is true.
    /// </summary>
    public List<SkillEffectConditionCharacterProfile> SkillEffectConditionCharacterProfiles
    {
      get
      {
        return _skillEffectConditionCharacterProfiles;
      }
      set
      {
        __isset.skillEffectConditionCharacterProfiles = true;
        this._skillEffectConditionCharacterProfiles = value;
      }
    }

    /// <summary>
    /// Wire field 66. Write sends this block only after whichever of fields 1 to 65 are present,
    /// regardless of the order in which the caller assigned them.
    /// </summary>
    public List<SkillEffectConditionCriticalHit> SkillEffectConditionCriticalHits
    {
      get
      {
        return _skillEffectConditionCriticalHits;
      }
      set
      {
        __isset.skillEffectConditionCriticalHits = true;
        this._skillEffectConditionCriticalHits = value;
      }
    }

    /// <summary>
    /// Wire field 67. A caller can lower its flag while keeping the list to hide it from Write and
    /// ToString, then raise the flag again later to send the same list.
    /// </summary>
    public List<SkillEffectConditionFocusAction> SkillEffectConditionFocusActions
    {
      get
      {
        return _skillEffectConditionFocusActions;
      }
      set
      {
        __isset.skillEffectConditionFocusActions = true;
        this._skillEffectConditionFocusActions = value;
      }
    }

    /// <summary>
    /// Wire field 68, the second-to-last condition list. In Read it sits in case 68, directly
    /// before the health-ratio list in case 69.
    /// </summary>
    public List<SkillEffectConditionFumbled> SkillEffectConditionFumbleds
    {
      get
      {
        return _skillEffectConditionFumbleds;
      }
      set
      {
        __isset.skillEffectConditionFumbleds = true;
        this._skillEffectConditionFumbleds = value;
      }
    }

    /// <summary>
    /// Wire field 69, the highest ID among the condition lists. Only EventsData (field 70) comes
    /// after it in Read and Write.
    /// </summary>
    public List<SkillEffectConditionHealthRatio> SkillEffectConditionHealthRatios
    {
      get
      {
        return _skillEffectConditionHealthRatios;
      }
      set
      {
        __isset.skillEffectConditionHealthRatios = true;
        this._skillEffectConditionHealthRatios = value;
      }
    }


    /// <summary>
    /// Presence flags, one per member. All start false, because a struct's bool fields default to
    /// false. The property setters raise them, and Write and ToString test them.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool designConfiguration;
      public bool gameConfiguration;
      public bool characters;
      public bool scenarioTypes;
      public bool encounters;
      public bool enemies;
      public bool factions;
      public bool gearVisuals;
      public bool iapItems;
      public bool iapVisuals;
      public bool locations;
      public bool lootPacks;
      public bool lootTables;
      public bool quests;
      public bool questEntitiesData;
      public bool regions;
      public bool specialTypes;
      public bool tileTypes;
      public bool weaponTypes;
      public bool achievementsData;
      public bool rewards;
      public bool dailyBountiesData;
      public bool powerRegulators;
      public bool randomEncounterDialogues;
      public bool xpPacks;
      public bool statsTypeInfos;
      public bool gridConfigurations;
      public bool prefightTips;
      public bool loadingTips;
      public bool localizationInfos;
      public bool characterProfileInfos;
      public bool characterClasses;
      public bool rarityLevelConfigurations;
      public bool combatStatsRatios;
      public bool skills;
      public bool currencyVisuals;
      public bool customCurrencies;
      public bool lootPackOptions;
      public bool subscriptions;
      public bool rankConfigurations;
      public bool characterConfigurations;
      public bool gearConfigurations;
      public bool aiConfigurations;
      public bool commandConfigurations;
      public bool encounterConfigurations;
      public bool environmentsConfigurations;
      public bool gameplayConfigurations;
      public bool notificationConfigurations;
      public bool randomEncounterConfigurations;
      public bool rewardsConfigurations;
      public bool storeConfigurations;
      public bool uiConfigurations;
      public bool unlockConfigurations;
      public bool upgradeConfigurations;
      public bool aiDifficulties;
      public bool promotionsData;
      /// <summary>
      /// Flag for wire field 70. Its position in this struct is unrelated to the ID, because each
      /// flag is tied to its member only by the setter and by the Write code that names it.
      /// </summary>
      public bool eventsData;
      public bool buffInfos;
      public bool buffDatas;
      public bool buffEffectModifierStats;
      public bool buffEffectPreventAbilityTypes;
      public bool buffEffectRemoveActionPoints;
      public bool skillEffectTypeAttackReversals;
      public bool skillEffectTypeBoardSwaps;
      public bool skillEffectConditionAttackTypes;
      public bool skillEffectConditionCharacterProfiles;
      public bool skillEffectConditionCriticalHits;
      public bool skillEffectConditionFocusActions;
      public bool skillEffectConditionFumbleds;
      public bool skillEffectConditionHealthRatios;
    }

    /// <summary>
    /// Leaves every member null and every flag false. Such an instance writes only the struct
    /// header, stop marker and struct end. It can be used for Read directly, since Read needs no
    /// prior state.
    /// </summary>
    public GameData() {
    }

    /// <summary>
    /// Decodes one GameData struct from iprot into this instance. It loops over field headers until
    /// the stop marker, dispatches on field ID, and routes each recognised field through its
    /// property so the matching flag is raised. Members absent from the input are not reset, so
    /// reading into a used instance merges old and new data. Exceptions from the protocol or from
    /// element reads propagate, and members decoded before the failure stay set.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Reused for each field header. Only its Type and ID decide what happens next; its Name is
      // never consulted.
      TField field;
      // Must pair with the ReadStructEnd after the loop. Protocols that keep per-struct state,
      // such as the compact protocol's tracking of the last field ID, rely on begin and end calls
      // being balanced.
      iprot.ReadStructBegin();
      // Runs until the stop marker, so it makes one pass per field in the input, known or unknown,
      // and fields may arrive in any order.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The stop marker opens no field, so the loop exits before ReadFieldEnd. ReadStructEnd
        // after the loop then closes the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by numeric ID only. Example: a header with ID 3 and type List enters case 3
        // and fills Characters. The same ID with type Struct falls to the else branch and is
        // skipped, leaving Characters and its flag unchanged.
        switch (field.ID)
        {
          case 1:
            // The type check protects the stream position. Reading a value of another type as a
            // struct would misalign every later field, so mismatched values are skipped instead.
            if (field.Type == TType.Struct) {
              // The new instance is assigned before its Read runs. That raises
              // __isset.designConfiguration at once and drops the previous DesignConfiguration
              // reference, even if the nested read then fails partway.
              DesignConfiguration = new DesignConfiguration();
              DesignConfiguration.Read(iprot);
            } else { 
              // Skip consumes a whole value of the announced type, including nested containers and
              // structs, so the next ReadFieldBegin starts at the following header.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              GameConfiguration = new GameConfiguration();
              GameConfiguration.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // List members accept the field only when it is tagged TType.List. A set or map sent
            // under this ID goes to Skip.
            if (field.Type == TType.List) {
              {
                // A new List is created for each occurrence of the field, so earlier contents are
                // dropped rather than extended, and the flag is raised before any element is read.
                Characters = new List<Character>();
                // The list header opens the container. The loop bound below comes from its Count.
                TList _list1 = iprot.ReadListBegin();
                // Runs Count times. With Count 0 the list stays empty; with Count 2, two Character
                // structs are read in stream order and appended as Characters[0] and
                // Characters[1].
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Character _elem3;
                  // Each element gets its own new object, so no two positions in the list share an
                  // instance straight after a Read.
                  _elem3 = new Character();
                  // The element consumes its whole struct from iprot, including its own stop
                  // marker and struct end, which leaves the stream at the next element.
                  _elem3.Read(iprot);
                  Characters.Add(_elem3);
                }
                // Closes the list so protocol state is balanced before ReadFieldEnd runs at the
                // bottom of the loop.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                ScenarioTypes = new List<ScenarioType>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  ScenarioType _elem6;
                  _elem6 = new ScenarioType();
                  _elem6.Read(iprot);
                  ScenarioTypes.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                Encounters = new List<Encounter>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  Encounter _elem9;
                  _elem9 = new Encounter();
                  _elem9.Read(iprot);
                  Encounters.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                Enemies = new List<Enemy>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  Enemy _elem12;
                  _elem12 = new Enemy();
                  _elem12.Read(iprot);
                  Enemies.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                Factions = new List<Faction>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  Faction _elem15;
                  _elem15 = new Faction();
                  _elem15.Read(iprot);
                  Factions.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                GearVisuals = new List<GearVisual>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  GearVisual _elem18;
                  _elem18 = new GearVisual();
                  _elem18.Read(iprot);
                  GearVisuals.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                IapItems = new List<IAPItem>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  IAPItem _elem21;
                  _elem21 = new IAPItem();
                  _elem21.Read(iprot);
                  IapItems.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                IapVisuals = new List<IAPVisual>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  IAPVisual _elem24;
                  _elem24 = new IAPVisual();
                  _elem24.Read(iprot);
                  IapVisuals.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                Locations = new List<Location>();
                TList _list25 = iprot.ReadListBegin();
                for( int _i26 = 0; _i26 < _list25.Count; ++_i26)
                {
                  Location _elem27;
                  _elem27 = new Location();
                  _elem27.Read(iprot);
                  Locations.Add(_elem27);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                LootPacks = new List<LootPack>();
                TList _list28 = iprot.ReadListBegin();
                for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                {
                  LootPack _elem30;
                  _elem30 = new LootPack();
                  _elem30.Read(iprot);
                  LootPacks.Add(_elem30);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                LootTables = new List<LootTable>();
                TList _list31 = iprot.ReadListBegin();
                for( int _i32 = 0; _i32 < _list31.Count; ++_i32)
                {
                  LootTable _elem33;
                  _elem33 = new LootTable();
                  _elem33.Read(iprot);
                  LootTables.Add(_elem33);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                Quests = new List<Quest>();
                TList _list34 = iprot.ReadListBegin();
                for( int _i35 = 0; _i35 < _list34.Count; ++_i35)
                {
                  Quest _elem36;
                  _elem36 = new Quest();
                  _elem36.Read(iprot);
                  Quests.Add(_elem36);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                QuestEntitiesData = new List<QuestEntityData>();
                TList _list37 = iprot.ReadListBegin();
                for( int _i38 = 0; _i38 < _list37.Count; ++_i38)
                {
                  QuestEntityData _elem39;
                  _elem39 = new QuestEntityData();
                  _elem39.Read(iprot);
                  QuestEntitiesData.Add(_elem39);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                Regions = new List<Region>();
                TList _list40 = iprot.ReadListBegin();
                for( int _i41 = 0; _i41 < _list40.Count; ++_i41)
                {
                  Region _elem42;
                  _elem42 = new Region();
                  _elem42.Read(iprot);
                  Regions.Add(_elem42);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                SpecialTypes = new List<SpecialType>();
                TList _list43 = iprot.ReadListBegin();
                for( int _i44 = 0; _i44 < _list43.Count; ++_i44)
                {
                  SpecialType _elem45;
                  _elem45 = new SpecialType();
                  _elem45.Read(iprot);
                  SpecialTypes.Add(_elem45);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                TileTypes = new List<TileType>();
                TList _list46 = iprot.ReadListBegin();
                for( int _i47 = 0; _i47 < _list46.Count; ++_i47)
                {
                  TileType _elem48;
                  _elem48 = new TileType();
                  _elem48.Read(iprot);
                  TileTypes.Add(_elem48);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                WeaponTypes = new List<WeaponType>();
                TList _list49 = iprot.ReadListBegin();
                for( int _i50 = 0; _i50 < _list49.Count; ++_i50)
                {
                  WeaponType _elem51;
                  _elem51 = new WeaponType();
                  _elem51.Read(iprot);
                  WeaponTypes.Add(_elem51);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.List) {
              {
                AchievementsData = new List<AchievementData>();
                TList _list52 = iprot.ReadListBegin();
                for( int _i53 = 0; _i53 < _list52.Count; ++_i53)
                {
                  AchievementData _elem54;
                  _elem54 = new AchievementData();
                  _elem54.Read(iprot);
                  AchievementsData.Add(_elem54);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.List) {
              {
                Rewards = new List<Reward>();
                TList _list55 = iprot.ReadListBegin();
                for( int _i56 = 0; _i56 < _list55.Count; ++_i56)
                {
                  Reward _elem57;
                  _elem57 = new Reward();
                  _elem57.Read(iprot);
                  Rewards.Add(_elem57);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                // Here the first DailyBountiesData names the property and the one inside List<>
                // names the element type. C# resolves a simple name in a type position to the
                // type, and in an expression to the class member.
                DailyBountiesData = new List<DailyBountiesData>();
                TList _list58 = iprot.ReadListBegin();
                for( int _i59 = 0; _i59 < _list58.Count; ++_i59)
                {
                  DailyBountiesData _elem60;
                  _elem60 = new DailyBountiesData();
                  _elem60.Read(iprot);
                  DailyBountiesData.Add(_elem60);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                PowerRegulators = new List<PowerRegulator>();
                TList _list61 = iprot.ReadListBegin();
                for( int _i62 = 0; _i62 < _list61.Count; ++_i62)
                {
                  PowerRegulator _elem63;
                  _elem63 = new PowerRegulator();
                  _elem63.Read(iprot);
                  PowerRegulators.Add(_elem63);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.List) {
              {
                RandomEncounterDialogues = new List<RandomEncounterDialogue>();
                TList _list64 = iprot.ReadListBegin();
                for( int _i65 = 0; _i65 < _list64.Count; ++_i65)
                {
                  RandomEncounterDialogue _elem66;
                  _elem66 = new RandomEncounterDialogue();
                  _elem66.Read(iprot);
                  RandomEncounterDialogues.Add(_elem66);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.List) {
              {
                XpPacks = new List<XpPack>();
                TList _list67 = iprot.ReadListBegin();
                for( int _i68 = 0; _i68 < _list67.Count; ++_i68)
                {
                  XpPack _elem69;
                  _elem69 = new XpPack();
                  _elem69.Read(iprot);
                  XpPacks.Add(_elem69);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.List) {
              {
                StatsTypeInfos = new List<StatsTypeInfo>();
                TList _list70 = iprot.ReadListBegin();
                for( int _i71 = 0; _i71 < _list70.Count; ++_i71)
                {
                  StatsTypeInfo _elem72;
                  _elem72 = new StatsTypeInfo();
                  _elem72.Read(iprot);
                  StatsTypeInfos.Add(_elem72);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.List) {
              {
                GridConfigurations = new List<GridConfiguration>();
                TList _list73 = iprot.ReadListBegin();
                for( int _i74 = 0; _i74 < _list73.Count; ++_i74)
                {
                  GridConfiguration _elem75;
                  _elem75 = new GridConfiguration();
                  _elem75.Read(iprot);
                  GridConfigurations.Add(_elem75);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.List) {
              {
                PrefightTips = new List<PrefightTip>();
                TList _list76 = iprot.ReadListBegin();
                for( int _i77 = 0; _i77 < _list76.Count; ++_i77)
                {
                  PrefightTip _elem78;
                  _elem78 = new PrefightTip();
                  _elem78.Read(iprot);
                  PrefightTips.Add(_elem78);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            // Field 29 is the third and last single-struct case, handled like cases 1 and 2 rather
            // than as a list.
            if (field.Type == TType.Struct) {
              LoadingTips = new LoadingTips();
              LoadingTips.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.List) {
              {
                LocalizationInfos = new List<LocalizationInfo>();
                TList _list79 = iprot.ReadListBegin();
                for( int _i80 = 0; _i80 < _list79.Count; ++_i80)
                {
                  LocalizationInfo _elem81;
                  _elem81 = new LocalizationInfo();
                  _elem81.Read(iprot);
                  LocalizationInfos.Add(_elem81);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.List) {
              {
                CharacterProfileInfos = new List<CharacterProfileInfo>();
                TList _list82 = iprot.ReadListBegin();
                for( int _i83 = 0; _i83 < _list82.Count; ++_i83)
                {
                  CharacterProfileInfo _elem84;
                  _elem84 = new CharacterProfileInfo();
                  _elem84.Read(iprot);
                  CharacterProfileInfos.Add(_elem84);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.List) {
              {
                CharacterClasses = new List<CharacterClass>();
                TList _list85 = iprot.ReadListBegin();
                for( int _i86 = 0; _i86 < _list85.Count; ++_i86)
                {
                  CharacterClass _elem87;
                  _elem87 = new CharacterClass();
                  _elem87.Read(iprot);
                  CharacterClasses.Add(_elem87);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.List) {
              {
                RarityLevelConfigurations = new List<RarityLevelConfiguration>();
                TList _list88 = iprot.ReadListBegin();
                for( int _i89 = 0; _i89 < _list88.Count; ++_i89)
                {
                  RarityLevelConfiguration _elem90;
                  _elem90 = new RarityLevelConfiguration();
                  _elem90.Read(iprot);
                  RarityLevelConfigurations.Add(_elem90);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.List) {
              {
                // As in case 22, CombatStatsRatios on the left is the property and the generic
                // argument is the element type of the same name.
                CombatStatsRatios = new List<CombatStatsRatios>();
                TList _list91 = iprot.ReadListBegin();
                for( int _i92 = 0; _i92 < _list91.Count; ++_i92)
                {
                  CombatStatsRatios _elem93;
                  _elem93 = new CombatStatsRatios();
                  _elem93.Read(iprot);
                  CombatStatsRatios.Add(_elem93);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.List) {
              {
                Skills = new List<Skill>();
                TList _list94 = iprot.ReadListBegin();
                for( int _i95 = 0; _i95 < _list94.Count; ++_i95)
                {
                  Skill _elem96;
                  _elem96 = new Skill();
                  _elem96.Read(iprot);
                  Skills.Add(_elem96);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.List) {
              {
                CurrencyVisuals = new List<CurrencyVisual>();
                TList _list97 = iprot.ReadListBegin();
                for( int _i98 = 0; _i98 < _list97.Count; ++_i98)
                {
                  CurrencyVisual _elem99;
                  _elem99 = new CurrencyVisual();
                  _elem99.Read(iprot);
                  CurrencyVisuals.Add(_elem99);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.List) {
              {
                CustomCurrencies = new List<CustomCurrency>();
                TList _list100 = iprot.ReadListBegin();
                for( int _i101 = 0; _i101 < _list100.Count; ++_i101)
                {
                  CustomCurrency _elem102;
                  _elem102 = new CustomCurrency();
                  _elem102.Read(iprot);
                  CustomCurrencies.Add(_elem102);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 38:
            if (field.Type == TType.List) {
              {
                LootPackOptions = new List<LootPackOption>();
                TList _list103 = iprot.ReadListBegin();
                for( int _i104 = 0; _i104 < _list103.Count; ++_i104)
                {
                  LootPackOption _elem105;
                  _elem105 = new LootPackOption();
                  _elem105.Read(iprot);
                  LootPackOptions.Add(_elem105);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 39:
            if (field.Type == TType.List) {
              {
                Subscriptions = new List<Subscription>();
                TList _list106 = iprot.ReadListBegin();
                for( int _i107 = 0; _i107 < _list106.Count; ++_i107)
                {
                  Subscription _elem108;
                  _elem108 = new Subscription();
                  _elem108.Read(iprot);
                  Subscriptions.Add(_elem108);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == TType.List) {
              {
                RankConfigurations = new List<RankConfiguration>();
                TList _list109 = iprot.ReadListBegin();
                for( int _i110 = 0; _i110 < _list109.Count; ++_i110)
                {
                  RankConfiguration _elem111;
                  _elem111 = new RankConfiguration();
                  _elem111.Read(iprot);
                  RankConfigurations.Add(_elem111);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.List) {
              {
                CharacterConfigurations = new List<CharacterConfiguration>();
                TList _list112 = iprot.ReadListBegin();
                for( int _i113 = 0; _i113 < _list112.Count; ++_i113)
                {
                  CharacterConfiguration _elem114;
                  _elem114 = new CharacterConfiguration();
                  _elem114.Read(iprot);
                  CharacterConfigurations.Add(_elem114);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.List) {
              {
                GearConfigurations = new List<GearConfiguration>();
                TList _list115 = iprot.ReadListBegin();
                for( int _i116 = 0; _i116 < _list115.Count; ++_i116)
                {
                  GearConfiguration _elem117;
                  _elem117 = new GearConfiguration();
                  _elem117.Read(iprot);
                  GearConfigurations.Add(_elem117);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 43:
            if (field.Type == TType.List) {
              {
                AiConfigurations = new List<AIConfiguration>();
                TList _list118 = iprot.ReadListBegin();
                for( int _i119 = 0; _i119 < _list118.Count; ++_i119)
                {
                  AIConfiguration _elem120;
                  _elem120 = new AIConfiguration();
                  _elem120.Read(iprot);
                  AiConfigurations.Add(_elem120);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 44:
            if (field.Type == TType.List) {
              {
                CommandConfigurations = new List<CommandConfiguration>();
                TList _list121 = iprot.ReadListBegin();
                for( int _i122 = 0; _i122 < _list121.Count; ++_i122)
                {
                  CommandConfiguration _elem123;
                  _elem123 = new CommandConfiguration();
                  _elem123.Read(iprot);
                  CommandConfigurations.Add(_elem123);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 45:
            if (field.Type == TType.List) {
              {
                EncounterConfigurations = new List<EncounterConfiguration>();
                TList _list124 = iprot.ReadListBegin();
                for( int _i125 = 0; _i125 < _list124.Count; ++_i125)
                {
                  EncounterConfiguration _elem126;
                  _elem126 = new EncounterConfiguration();
                  _elem126.Read(iprot);
                  EncounterConfigurations.Add(_elem126);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 46:
            if (field.Type == TType.List) {
              {
                EnvironmentsConfigurations = new List<EnvironmentsConfiguration>();
                TList _list127 = iprot.ReadListBegin();
                for( int _i128 = 0; _i128 < _list127.Count; ++_i128)
                {
                  EnvironmentsConfiguration _elem129;
                  _elem129 = new EnvironmentsConfiguration();
                  _elem129.Read(iprot);
                  EnvironmentsConfigurations.Add(_elem129);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 47:
            if (field.Type == TType.List) {
              {
                GameplayConfigurations = new List<GameplayConfiguration>();
                TList _list130 = iprot.ReadListBegin();
                for( int _i131 = 0; _i131 < _list130.Count; ++_i131)
                {
                  GameplayConfiguration _elem132;
                  _elem132 = new GameplayConfiguration();
                  _elem132.Read(iprot);
                  GameplayConfigurations.Add(_elem132);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 48:
            if (field.Type == TType.List) {
              {
                NotificationConfigurations = new List<NotificationConfiguration>();
                TList _list133 = iprot.ReadListBegin();
                for( int _i134 = 0; _i134 < _list133.Count; ++_i134)
                {
                  NotificationConfiguration _elem135;
                  _elem135 = new NotificationConfiguration();
                  _elem135.Read(iprot);
                  NotificationConfigurations.Add(_elem135);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 49:
            if (field.Type == TType.List) {
              {
                RandomEncounterConfigurations = new List<RandomEncounterConfiguration>();
                TList _list136 = iprot.ReadListBegin();
                for( int _i137 = 0; _i137 < _list136.Count; ++_i137)
                {
                  RandomEncounterConfiguration _elem138;
                  _elem138 = new RandomEncounterConfiguration();
                  _elem138.Read(iprot);
                  RandomEncounterConfigurations.Add(_elem138);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 50:
            if (field.Type == TType.List) {
              {
                RewardsConfigurations = new List<RewardsConfiguration>();
                TList _list139 = iprot.ReadListBegin();
                for( int _i140 = 0; _i140 < _list139.Count; ++_i140)
                {
                  RewardsConfiguration _elem141;
                  _elem141 = new RewardsConfiguration();
                  _elem141.Read(iprot);
                  RewardsConfigurations.Add(_elem141);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 51:
            if (field.Type == TType.List) {
              {
                StoreConfigurations = new List<StoreConfiguration>();
                TList _list142 = iprot.ReadListBegin();
                for( int _i143 = 0; _i143 < _list142.Count; ++_i143)
                {
                  StoreConfiguration _elem144;
                  _elem144 = new StoreConfiguration();
                  _elem144.Read(iprot);
                  StoreConfigurations.Add(_elem144);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 52:
            if (field.Type == TType.List) {
              {
                UiConfigurations = new List<UIConfiguration>();
                TList _list145 = iprot.ReadListBegin();
                for( int _i146 = 0; _i146 < _list145.Count; ++_i146)
                {
                  UIConfiguration _elem147;
                  _elem147 = new UIConfiguration();
                  _elem147.Read(iprot);
                  UiConfigurations.Add(_elem147);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 53:
            if (field.Type == TType.List) {
              {
                UnlockConfigurations = new List<UnlockConfiguration>();
                TList _list148 = iprot.ReadListBegin();
                for( int _i149 = 0; _i149 < _list148.Count; ++_i149)
                {
                  UnlockConfiguration _elem150;
                  _elem150 = new UnlockConfiguration();
                  _elem150.Read(iprot);
                  UnlockConfigurations.Add(_elem150);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 54:
            if (field.Type == TType.List) {
              {
                UpgradeConfigurations = new List<UpgradeConfiguration>();
                TList _list151 = iprot.ReadListBegin();
                for( int _i152 = 0; _i152 < _list151.Count; ++_i152)
                {
                  UpgradeConfiguration _elem153;
                  _elem153 = new UpgradeConfiguration();
                  _elem153.Read(iprot);
                  UpgradeConfigurations.Add(_elem153);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 55:
            if (field.Type == TType.List) {
              {
                AiDifficulties = new List<AIDifficulty>();
                TList _list154 = iprot.ReadListBegin();
                for( int _i155 = 0; _i155 < _list154.Count; ++_i155)
                {
                  AIDifficulty _elem156;
                  _elem156 = new AIDifficulty();
                  _elem156.Read(iprot);
                  AiDifficulties.Add(_elem156);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 56:
            if (field.Type == TType.List) {
              {
                PromotionsData = new List<PromotionData>();
                TList _list157 = iprot.ReadListBegin();
                for( int _i158 = 0; _i158 < _list157.Count; ++_i158)
                {
                  PromotionData _elem159;
                  _elem159 = new PromotionData();
                  _elem159.Read(iprot);
                  PromotionsData.Add(_elem159);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 57:
            if (field.Type == TType.List) {
              {
                BuffInfos = new List<BuffInfo>();
                TList _list160 = iprot.ReadListBegin();
                for( int _i161 = 0; _i161 < _list160.Count; ++_i161)
                {
                  BuffInfo _elem162;
                  _elem162 = new BuffInfo();
                  _elem162.Read(iprot);
                  BuffInfos.Add(_elem162);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 58:
            if (field.Type == TType.List) {
              {
                BuffDatas = new List<BuffData>();
                TList _list163 = iprot.ReadListBegin();
                for( int _i164 = 0; _i164 < _list163.Count; ++_i164)
                {
                  BuffData _elem165;
                  _elem165 = new BuffData();
                  _elem165.Read(iprot);
                  BuffDatas.Add(_elem165);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 59:
            if (field.Type == TType.List) {
              {
                BuffEffectModifierStats = new List<BuffEffectModifierStat>();
                TList _list166 = iprot.ReadListBegin();
                for( int _i167 = 0; _i167 < _list166.Count; ++_i167)
                {
                  BuffEffectModifierStat _elem168;
                  _elem168 = new BuffEffectModifierStat();
                  _elem168.Read(iprot);
                  BuffEffectModifierStats.Add(_elem168);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 60:
            if (field.Type == TType.List) {
              {
                BuffEffectPreventAbilityTypes = new List<BuffEffectPreventAbilityType>();
                TList _list169 = iprot.ReadListBegin();
                for( int _i170 = 0; _i170 < _list169.Count; ++_i170)
                {
                  BuffEffectPreventAbilityType _elem171;
                  _elem171 = new BuffEffectPreventAbilityType();
                  _elem171.Read(iprot);
                  BuffEffectPreventAbilityTypes.Add(_elem171);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 61:
            if (field.Type == TType.List) {
              {
                // Same name resolution as cases 22 and 34: the property is assigned a list whose
                // element type carries the property's name.
                BuffEffectRemoveActionPoints = new List<BuffEffectRemoveActionPoints>();
                TList _list172 = iprot.ReadListBegin();
                for( int _i173 = 0; _i173 < _list172.Count; ++_i173)
                {
                  BuffEffectRemoveActionPoints _elem174;
                  _elem174 = new BuffEffectRemoveActionPoints();
                  _elem174.Read(iprot);
                  BuffEffectRemoveActionPoints.Add(_elem174);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 62:
            if (field.Type == TType.List) {
              {
                SkillEffectTypeAttackReversals = new List<SkillEffectTypeAttackReversal>();
                TList _list175 = iprot.ReadListBegin();
                for( int _i176 = 0; _i176 < _list175.Count; ++_i176)
                {
                  SkillEffectTypeAttackReversal _elem177;
                  _elem177 = new SkillEffectTypeAttackReversal();
                  _elem177.Read(iprot);
                  SkillEffectTypeAttackReversals.Add(_elem177);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 63:
            if (field.Type == TType.List) {
              {
                SkillEffectTypeBoardSwaps = new List<SkillEffectTypeBoardSwap>();
                TList _list178 = iprot.ReadListBegin();
                for( int _i179 = 0; _i179 < _list178.Count; ++_i179)
                {
                  SkillEffectTypeBoardSwap _elem180;
                  _elem180 = new SkillEffectTypeBoardSwap();
                  _elem180.Read(iprot);
                  SkillEffectTypeBoardSwaps.Add(_elem180);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 64:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionAttackTypes = new List<SkillEffectConditionAttackType>();
                TList _list181 = iprot.ReadListBegin();
                for( int _i182 = 0; _i182 < _list181.Count; ++_i182)
                {
                  SkillEffectConditionAttackType _elem183;
                  _elem183 = new SkillEffectConditionAttackType();
                  _elem183.Read(iprot);
                  SkillEffectConditionAttackTypes.Add(_elem183);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 65:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionCharacterProfiles = new List<SkillEffectConditionCharacterProfile>();
                TList _list184 = iprot.ReadListBegin();
                for( int _i185 = 0; _i185 < _list184.Count; ++_i185)
                {
                  SkillEffectConditionCharacterProfile _elem186;
                  _elem186 = new SkillEffectConditionCharacterProfile();
                  _elem186.Read(iprot);
                  SkillEffectConditionCharacterProfiles.Add(_elem186);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 66:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionCriticalHits = new List<SkillEffectConditionCriticalHit>();
                TList _list187 = iprot.ReadListBegin();
                for( int _i188 = 0; _i188 < _list187.Count; ++_i188)
                {
                  SkillEffectConditionCriticalHit _elem189;
                  _elem189 = new SkillEffectConditionCriticalHit();
                  _elem189.Read(iprot);
                  SkillEffectConditionCriticalHits.Add(_elem189);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 67:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionFocusActions = new List<SkillEffectConditionFocusAction>();
                TList _list190 = iprot.ReadListBegin();
                for( int _i191 = 0; _i191 < _list190.Count; ++_i191)
                {
                  SkillEffectConditionFocusAction _elem192;
                  _elem192 = new SkillEffectConditionFocusAction();
                  _elem192.Read(iprot);
                  SkillEffectConditionFocusActions.Add(_elem192);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 68:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionFumbleds = new List<SkillEffectConditionFumbled>();
                TList _list193 = iprot.ReadListBegin();
                for( int _i194 = 0; _i194 < _list193.Count; ++_i194)
                {
                  SkillEffectConditionFumbled _elem195;
                  _elem195 = new SkillEffectConditionFumbled();
                  _elem195.Read(iprot);
                  SkillEffectConditionFumbleds.Add(_elem195);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 69:
            if (field.Type == TType.List) {
              {
                SkillEffectConditionHealthRatios = new List<SkillEffectConditionHealthRatio>();
                TList _list196 = iprot.ReadListBegin();
                for( int _i197 = 0; _i197 < _list196.Count; ++_i197)
                {
                  SkillEffectConditionHealthRatio _elem198;
                  _elem198 = new SkillEffectConditionHealthRatio();
                  _elem198.Read(iprot);
                  SkillEffectConditionHealthRatios.Add(_elem198);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 70 is handled last although its property is declared before PromotionsData. Case
          // order does not affect decoding, since the switch jumps straight to the matching ID.
          case 70:
            if (field.Type == TType.List) {
              {
                EventsData = new List<Event>();
                TList _list199 = iprot.ReadListBegin();
                for( int _i200 = 0; _i200 < _list199.Count; ++_i200)
                {
                  Event _elem201;
                  _elem201 = new Event();
                  _elem201.Read(iprot);
                  EventsData.Add(_elem201);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 70, such as 0, 71 or a negative value, are skipped whole, so input
          // carrying extra fields still decodes the known ones.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, whether handled or skipped, to balance the ReadFieldBegin at
        // the top of the loop.
        iprot.ReadFieldEnd();
      }
      // Closes the GameData struct and leaves iprot positioned after it, ready for whatever the
      // caller reads next.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes this instance to oprot as a GameData struct: a struct header, then each member that
    /// is both non-null and flagged in ascending ID order from 1 to 70, then the stop marker and
    /// struct end. Members that fail either test are left out entirely rather than sent empty. No
    /// member or flag is changed, so calling it twice writes the same fields if nothing changes in
    /// between.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name GameData is passed to the protocol, but Read ignores the value
      // ReadStructBegin returns and never checks it.
      TStruct struc = new TStruct("GameData");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every member. Each block sets Name, Type and ID before
      // WriteFieldBegin, so nothing from the previous member carries over.
      TField field = new TField();
      // Both tests are needed. The flag alone would let a null value reach
      // DesignConfiguration.Write and throw, and the value alone would ignore a flag lowered by
      // hand through __isset.
      if (DesignConfiguration != null && __isset.designConfiguration) {
        field.Name = "designConfiguration";
        // Type Struct here must match the check in Read's case 1, or Read would skip the field.
        field.Type = TType.Struct;
        // ID 1 is the key Read switches on. Changing it here without changing case 1 sends the
        // field into another case or into the default Skip.
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own header, fields, stop marker and end; WriteFieldEnd then
        // closes the field around it.
        DesignConfiguration.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The single-struct blocks (IDs 1, 2 and 29) call the member's own Write directly inside the
      // field, with no list header.
      if (GameConfiguration != null && __isset.gameConfiguration) {
        field.Name = "gameConfiguration";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        GameConfiguration.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Every list block has one shape: a field header with type List, a list header with element
      // type Struct and the Count, one Write per element, then list end and field end.
      if (Characters != null && __isset.characters) {
        field.Name = "characters";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Example: a Characters list with three entries writes a list header of Struct, 3,
          // followed by three nested structs. An empty list writes Struct, 0 and nothing else.
          oprot.WriteListBegin(new TList(TType.Struct, Characters.Count));
          // The loop must visit exactly as many elements as the Count announced above, because a
          // reader takes that count as the number of structs to read.
          foreach (Character _iter199 in Characters)
          {
            _iter199.Write(oprot);
          }
          // Closes the list before the field, so protocol nesting unwinds in the reverse of the
          // order it was opened.
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ScenarioTypes != null && __isset.scenarioTypes) {
        field.Name = "scenarioTypes";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ScenarioTypes.Count));
          foreach (ScenarioType _iter200 in ScenarioTypes)
          {
            _iter200.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Encounters != null && __isset.encounters) {
        field.Name = "encounters";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Encounters.Count));
          foreach (Encounter _iter201 in Encounters)
          {
            _iter201.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Enemies != null && __isset.enemies) {
        field.Name = "enemies";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Enemies.Count));
          foreach (Enemy _iter202 in Enemies)
          {
            _iter202.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Factions != null && __isset.factions) {
        field.Name = "factions";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Factions.Count));
          foreach (Faction _iter203 in Factions)
          {
            _iter203.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GearVisuals != null && __isset.gearVisuals) {
        field.Name = "gearVisuals";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearVisuals.Count));
          foreach (GearVisual _iter204 in GearVisuals)
          {
            _iter204.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (IapItems != null && __isset.iapItems) {
        field.Name = "iapItems";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, IapItems.Count));
          foreach (IAPItem _iter205 in IapItems)
          {
            _iter205.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (IapVisuals != null && __isset.iapVisuals) {
        field.Name = "iapVisuals";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, IapVisuals.Count));
          foreach (IAPVisual _iter206 in IapVisuals)
          {
            _iter206.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Locations != null && __isset.locations) {
        field.Name = "locations";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Locations.Count));
          foreach (Location _iter207 in Locations)
          {
            _iter207.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LootPacks != null && __isset.lootPacks) {
        field.Name = "lootPacks";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPacks.Count));
          foreach (LootPack _iter208 in LootPacks)
          {
            _iter208.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LootTables != null && __isset.lootTables) {
        field.Name = "lootTables";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootTables.Count));
          foreach (LootTable _iter209 in LootTables)
          {
            _iter209.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Quests != null && __isset.quests) {
        field.Name = "quests";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Quests.Count));
          foreach (Quest _iter210 in Quests)
          {
            _iter210.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (QuestEntitiesData != null && __isset.questEntitiesData) {
        field.Name = "questEntitiesData";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, QuestEntitiesData.Count));
          foreach (QuestEntityData _iter211 in QuestEntitiesData)
          {
            _iter211.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Regions != null && __isset.regions) {
        field.Name = "regions";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Regions.Count));
          foreach (Region _iter212 in Regions)
          {
            _iter212.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SpecialTypes != null && __isset.specialTypes) {
        field.Name = "specialTypes";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SpecialTypes.Count));
          foreach (SpecialType _iter213 in SpecialTypes)
          {
            _iter213.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TileTypes != null && __isset.tileTypes) {
        field.Name = "tileTypes";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TileTypes.Count));
          foreach (TileType _iter214 in TileTypes)
          {
            _iter214.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WeaponTypes != null && __isset.weaponTypes) {
        field.Name = "weaponTypes";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, WeaponTypes.Count));
          foreach (WeaponType _iter215 in WeaponTypes)
          {
            _iter215.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AchievementsData != null && __isset.achievementsData) {
        field.Name = "achievementsData";
        field.Type = TType.List;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AchievementsData.Count));
          foreach (AchievementData _iter216 in AchievementsData)
          {
            _iter216.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Rewards != null && __isset.rewards) {
        field.Name = "rewards";
        field.Type = TType.List;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Rewards.Count));
          foreach (Reward _iter217 in Rewards)
          {
            _iter217.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DailyBountiesData != null && __isset.dailyBountiesData) {
        field.Name = "dailyBountiesData";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DailyBountiesData.Count));
          // The foreach names DailyBountiesData twice: first as the element type of the loop
          // variable, then as the property holding the list.
          foreach (DailyBountiesData _iter218 in DailyBountiesData)
          {
            _iter218.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PowerRegulators != null && __isset.powerRegulators) {
        field.Name = "powerRegulators";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PowerRegulators.Count));
          foreach (PowerRegulator _iter219 in PowerRegulators)
          {
            _iter219.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandomEncounterDialogues != null && __isset.randomEncounterDialogues) {
        field.Name = "randomEncounterDialogues";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterDialogues.Count));
          foreach (RandomEncounterDialogue _iter220 in RandomEncounterDialogues)
          {
            _iter220.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (XpPacks != null && __isset.xpPacks) {
        field.Name = "xpPacks";
        field.Type = TType.List;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, XpPacks.Count));
          foreach (XpPack _iter221 in XpPacks)
          {
            _iter221.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StatsTypeInfos != null && __isset.statsTypeInfos) {
        field.Name = "statsTypeInfos";
        field.Type = TType.List;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StatsTypeInfos.Count));
          foreach (StatsTypeInfo _iter222 in StatsTypeInfos)
          {
            _iter222.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GridConfigurations != null && __isset.gridConfigurations) {
        field.Name = "gridConfigurations";
        field.Type = TType.List;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GridConfigurations.Count));
          foreach (GridConfiguration _iter223 in GridConfigurations)
          {
            _iter223.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PrefightTips != null && __isset.prefightTips) {
        field.Name = "prefightTips";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PrefightTips.Count));
          foreach (PrefightTip _iter224 in PrefightTips)
          {
            _iter224.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 29 goes out as a single struct between list fields 28 and 30, matching case 29 in
      // Read.
      if (LoadingTips != null && __isset.loadingTips) {
        field.Name = "loadingTips";
        field.Type = TType.Struct;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        LoadingTips.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalizationInfos != null && __isset.localizationInfos) {
        field.Name = "localizationInfos";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LocalizationInfos.Count));
          foreach (LocalizationInfo _iter225 in LocalizationInfos)
          {
            _iter225.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CharacterProfileInfos != null && __isset.characterProfileInfos) {
        field.Name = "characterProfileInfos";
        field.Type = TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterProfileInfos.Count));
          foreach (CharacterProfileInfo _iter226 in CharacterProfileInfos)
          {
            _iter226.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CharacterClasses != null && __isset.characterClasses) {
        field.Name = "characterClasses";
        field.Type = TType.List;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterClasses.Count));
          foreach (CharacterClass _iter227 in CharacterClasses)
          {
            _iter227.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RarityLevelConfigurations != null && __isset.rarityLevelConfigurations) {
        field.Name = "rarityLevelConfigurations";
        field.Type = TType.List;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RarityLevelConfigurations.Count));
          foreach (RarityLevelConfiguration _iter228 in RarityLevelConfigurations)
          {
            _iter228.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CombatStatsRatios != null && __isset.combatStatsRatios) {
        field.Name = "combatStatsRatios";
        field.Type = TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CombatStatsRatios.Count));
          // CombatStatsRatios appears both as the loop variable's type and as the enumerated
          // property, resolved the same way as in case 34 of Read.
          foreach (CombatStatsRatios _iter229 in CombatStatsRatios)
          {
            _iter229.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Skills != null && __isset.skills) {
        field.Name = "skills";
        field.Type = TType.List;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Skills.Count));
          foreach (Skill _iter230 in Skills)
          {
            _iter230.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CurrencyVisuals != null && __isset.currencyVisuals) {
        field.Name = "currencyVisuals";
        field.Type = TType.List;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CurrencyVisuals.Count));
          foreach (CurrencyVisual _iter231 in CurrencyVisuals)
          {
            _iter231.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CustomCurrencies != null && __isset.customCurrencies) {
        field.Name = "customCurrencies";
        field.Type = TType.List;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CustomCurrencies.Count));
          foreach (CustomCurrency _iter232 in CustomCurrencies)
          {
            _iter232.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LootPackOptions != null && __isset.lootPackOptions) {
        field.Name = "lootPackOptions";
        field.Type = TType.List;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, LootPackOptions.Count));
          foreach (LootPackOption _iter233 in LootPackOptions)
          {
            _iter233.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Subscriptions != null && __isset.subscriptions) {
        field.Name = "subscriptions";
        field.Type = TType.List;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Subscriptions.Count));
          foreach (Subscription _iter234 in Subscriptions)
          {
            _iter234.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RankConfigurations != null && __isset.rankConfigurations) {
        field.Name = "rankConfigurations";
        field.Type = TType.List;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RankConfigurations.Count));
          foreach (RankConfiguration _iter235 in RankConfigurations)
          {
            _iter235.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CharacterConfigurations != null && __isset.characterConfigurations) {
        field.Name = "characterConfigurations";
        field.Type = TType.List;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CharacterConfigurations.Count));
          foreach (CharacterConfiguration _iter236 in CharacterConfigurations)
          {
            _iter236.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GearConfigurations != null && __isset.gearConfigurations) {
        field.Name = "gearConfigurations";
        field.Type = TType.List;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearConfigurations.Count));
          foreach (GearConfiguration _iter237 in GearConfigurations)
          {
            _iter237.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AiConfigurations != null && __isset.aiConfigurations) {
        field.Name = "aiConfigurations";
        field.Type = TType.List;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AiConfigurations.Count));
          foreach (AIConfiguration _iter238 in AiConfigurations)
          {
            _iter238.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CommandConfigurations != null && __isset.commandConfigurations) {
        field.Name = "commandConfigurations";
        field.Type = TType.List;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CommandConfigurations.Count));
          foreach (CommandConfiguration _iter239 in CommandConfigurations)
          {
            _iter239.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EncounterConfigurations != null && __isset.encounterConfigurations) {
        field.Name = "encounterConfigurations";
        field.Type = TType.List;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EncounterConfigurations.Count));
          foreach (EncounterConfiguration _iter240 in EncounterConfigurations)
          {
            _iter240.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnvironmentsConfigurations != null && __isset.environmentsConfigurations) {
        field.Name = "environmentsConfigurations";
        field.Type = TType.List;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EnvironmentsConfigurations.Count));
          foreach (EnvironmentsConfiguration _iter241 in EnvironmentsConfigurations)
          {
            _iter241.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GameplayConfigurations != null && __isset.gameplayConfigurations) {
        field.Name = "gameplayConfigurations";
        field.Type = TType.List;
        field.ID = 47;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GameplayConfigurations.Count));
          foreach (GameplayConfiguration _iter242 in GameplayConfigurations)
          {
            _iter242.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NotificationConfigurations != null && __isset.notificationConfigurations) {
        field.Name = "notificationConfigurations";
        field.Type = TType.List;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, NotificationConfigurations.Count));
          foreach (NotificationConfiguration _iter243 in NotificationConfigurations)
          {
            _iter243.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RandomEncounterConfigurations != null && __isset.randomEncounterConfigurations) {
        field.Name = "randomEncounterConfigurations";
        field.Type = TType.List;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RandomEncounterConfigurations.Count));
          foreach (RandomEncounterConfiguration _iter244 in RandomEncounterConfigurations)
          {
            _iter244.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardsConfigurations != null && __isset.rewardsConfigurations) {
        field.Name = "rewardsConfigurations";
        field.Type = TType.List;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardsConfigurations.Count));
          foreach (RewardsConfiguration _iter245 in RewardsConfigurations)
          {
            _iter245.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StoreConfigurations != null && __isset.storeConfigurations) {
        field.Name = "storeConfigurations";
        field.Type = TType.List;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StoreConfigurations.Count));
          foreach (StoreConfiguration _iter246 in StoreConfigurations)
          {
            _iter246.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UiConfigurations != null && __isset.uiConfigurations) {
        field.Name = "uiConfigurations";
        field.Type = TType.List;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UiConfigurations.Count));
          foreach (UIConfiguration _iter247 in UiConfigurations)
          {
            _iter247.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockConfigurations != null && __isset.unlockConfigurations) {
        field.Name = "unlockConfigurations";
        field.Type = TType.List;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UnlockConfigurations.Count));
          foreach (UnlockConfiguration _iter248 in UnlockConfigurations)
          {
            _iter248.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UpgradeConfigurations != null && __isset.upgradeConfigurations) {
        field.Name = "upgradeConfigurations";
        field.Type = TType.List;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, UpgradeConfigurations.Count));
          foreach (UpgradeConfiguration _iter249 in UpgradeConfigurations)
          {
            _iter249.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AiDifficulties != null && __isset.aiDifficulties) {
        field.Name = "aiDifficulties";
        field.Type = TType.List;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AiDifficulties.Count));
          foreach (AIDifficulty _iter250 in AiDifficulties)
          {
            _iter250.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PromotionsData != null && __isset.promotionsData) {
        field.Name = "promotionsData";
        field.Type = TType.List;
        field.ID = 56;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PromotionsData.Count));
          foreach (PromotionData _iter251 in PromotionsData)
          {
            _iter251.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffInfos != null && __isset.buffInfos) {
        field.Name = "buffInfos";
        field.Type = TType.List;
        field.ID = 57;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffInfos.Count));
          foreach (BuffInfo _iter252 in BuffInfos)
          {
            _iter252.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffDatas != null && __isset.buffDatas) {
        field.Name = "buffDatas";
        field.Type = TType.List;
        field.ID = 58;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffDatas.Count));
          foreach (BuffData _iter253 in BuffDatas)
          {
            _iter253.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffEffectModifierStats != null && __isset.buffEffectModifierStats) {
        field.Name = "buffEffectModifierStats";
        field.Type = TType.List;
        field.ID = 59;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectModifierStats.Count));
          foreach (BuffEffectModifierStat _iter254 in BuffEffectModifierStats)
          {
            _iter254.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffEffectPreventAbilityTypes != null && __isset.buffEffectPreventAbilityTypes) {
        field.Name = "buffEffectPreventAbilityTypes";
        field.Type = TType.List;
        field.ID = 60;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectPreventAbilityTypes.Count));
          foreach (BuffEffectPreventAbilityType _iter255 in BuffEffectPreventAbilityTypes)
          {
            _iter255.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffEffectRemoveActionPoints != null && __isset.buffEffectRemoveActionPoints) {
        field.Name = "buffEffectRemoveActionPoints";
        field.Type = TType.List;
        field.ID = 61;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BuffEffectRemoveActionPoints.Count));
          foreach (BuffEffectRemoveActionPoints _iter256 in BuffEffectRemoveActionPoints)
          {
            _iter256.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectTypeAttackReversals != null && __isset.skillEffectTypeAttackReversals) {
        field.Name = "skillEffectTypeAttackReversals";
        field.Type = TType.List;
        field.ID = 62;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypeAttackReversals.Count));
          foreach (SkillEffectTypeAttackReversal _iter257 in SkillEffectTypeAttackReversals)
          {
            _iter257.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectTypeBoardSwaps != null && __isset.skillEffectTypeBoardSwaps) {
        field.Name = "skillEffectTypeBoardSwaps";
        field.Type = TType.List;
        field.ID = 63;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectTypeBoardSwaps.Count));
          foreach (SkillEffectTypeBoardSwap _iter258 in SkillEffectTypeBoardSwaps)
          {
            _iter258.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionAttackTypes != null && __isset.skillEffectConditionAttackTypes) {
        field.Name = "skillEffectConditionAttackTypes";
        field.Type = TType.List;
        field.ID = 64;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionAttackTypes.Count));
          foreach (SkillEffectConditionAttackType _iter259 in SkillEffectConditionAttackTypes)
          {
            _iter259.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionCharacterProfiles != null && __isset.skillEffectConditionCharacterProfiles) {
        field.Name = "skillEffectConditionCharacterProfiles";
        field.Type = TType.List;
        field.ID = 65;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionCharacterProfiles.Count));
          foreach (SkillEffectConditionCharacterProfile _iter260 in SkillEffectConditionCharacterProfiles)
          {
            _iter260.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionCriticalHits != null && __isset.skillEffectConditionCriticalHits) {
        field.Name = "skillEffectConditionCriticalHits";
        field.Type = TType.List;
        field.ID = 66;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionCriticalHits.Count));
          foreach (SkillEffectConditionCriticalHit _iter261 in SkillEffectConditionCriticalHits)
          {
            _iter261.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionFocusActions != null && __isset.skillEffectConditionFocusActions) {
        field.Name = "skillEffectConditionFocusActions";
        field.Type = TType.List;
        field.ID = 67;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionFocusActions.Count));
          foreach (SkillEffectConditionFocusAction _iter262 in SkillEffectConditionFocusActions)
          {
            _iter262.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionFumbleds != null && __isset.skillEffectConditionFumbleds) {
        field.Name = "skillEffectConditionFumbleds";
        field.Type = TType.List;
        field.ID = 68;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionFumbleds.Count));
          foreach (SkillEffectConditionFumbled _iter263 in SkillEffectConditionFumbleds)
          {
            _iter263.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SkillEffectConditionHealthRatios != null && __isset.skillEffectConditionHealthRatios) {
        field.Name = "skillEffectConditionHealthRatios";
        field.Type = TType.List;
        field.ID = 69;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffectConditionHealthRatios.Count));
          foreach (SkillEffectConditionHealthRatio _iter264 in SkillEffectConditionHealthRatios)
          {
            _iter264.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Field 70 is written last, after field 69, so the IDs in the output rise steadily from the
      // struct header to the stop marker.
      if (EventsData != null && __isset.eventsData) {
        field.Name = "eventsData";
        field.Type = TType.List;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EventsData.Count));
          foreach (Event _iter265 in EventsData)
          {
            _iter265.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker makes Read's loop break. Without it, a reader would treat whatever follows
      // as another field header.
      oprot.WriteFieldStop();
      // Balances WriteStructBegin. A GameData nested inside another struct relies on this to
      // return the protocol to the enclosing level.
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line summary of the members that pass the same non-null-and-flagged test Write
    /// uses. Each entry is the property name, a colon and the value's own string form, separated by
    /// commas inside GameData( and ). A fresh instance prints GameData().
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameData(");
      // Records whether any entry has been written yet, so the comma separator goes before every
      // entry except the first.
      bool __first = true;
      if (DesignConfiguration != null && __isset.designConfiguration) {
        // Example: with only DesignConfiguration and Characters present, the first entry sets
        // __first to false and the second is preceded by a comma and a space.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DesignConfiguration: ");
        // Append(object) uses the value's own ToString, so the text shown for this entry comes
        // from the DesignConfiguration type.
        __sb.Append(DesignConfiguration);
      }
      if (GameConfiguration != null && __isset.gameConfiguration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameConfiguration: ");
        __sb.Append(GameConfiguration);
      }
      if (Characters != null && __isset.characters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Characters: ");
        // A List prints as its type name through the default ToString, such as
        // System.Collections.Generic.List`1[Lorrorio.SabersEdge.Data.Character], so neither list
        // contents nor counts appear in this output.
        __sb.Append(Characters);
      }
      if (ScenarioTypes != null && __isset.scenarioTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ScenarioTypes: ");
        __sb.Append(ScenarioTypes);
      }
      if (Encounters != null && __isset.encounters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Encounters: ");
        __sb.Append(Encounters);
      }
      if (Enemies != null && __isset.enemies) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Enemies: ");
        __sb.Append(Enemies);
      }
      if (Factions != null && __isset.factions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Factions: ");
        __sb.Append(Factions);
      }
      if (GearVisuals != null && __isset.gearVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearVisuals: ");
        __sb.Append(GearVisuals);
      }
      if (IapItems != null && __isset.iapItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapItems: ");
        __sb.Append(IapItems);
      }
      if (IapVisuals != null && __isset.iapVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapVisuals: ");
        __sb.Append(IapVisuals);
      }
      if (Locations != null && __isset.locations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Locations: ");
        __sb.Append(Locations);
      }
      if (LootPacks != null && __isset.lootPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPacks: ");
        __sb.Append(LootPacks);
      }
      if (LootTables != null && __isset.lootTables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTables: ");
        __sb.Append(LootTables);
      }
      if (Quests != null && __isset.quests) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quests: ");
        __sb.Append(Quests);
      }
      if (QuestEntitiesData != null && __isset.questEntitiesData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestEntitiesData: ");
        __sb.Append(QuestEntitiesData);
      }
      if (Regions != null && __isset.regions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Regions: ");
        __sb.Append(Regions);
      }
      if (SpecialTypes != null && __isset.specialTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialTypes: ");
        __sb.Append(SpecialTypes);
      }
      if (TileTypes != null && __isset.tileTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileTypes: ");
        __sb.Append(TileTypes);
      }
      if (WeaponTypes != null && __isset.weaponTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypes: ");
        __sb.Append(WeaponTypes);
      }
      if (AchievementsData != null && __isset.achievementsData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementsData: ");
        __sb.Append(AchievementsData);
      }
      if (Rewards != null && __isset.rewards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rewards: ");
        __sb.Append(Rewards);
      }
      if (DailyBountiesData != null && __isset.dailyBountiesData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesData: ");
        __sb.Append(DailyBountiesData);
      }
      if (PowerRegulators != null && __isset.powerRegulators) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PowerRegulators: ");
        __sb.Append(PowerRegulators);
      }
      if (RandomEncounterDialogues != null && __isset.randomEncounterDialogues) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterDialogues: ");
        __sb.Append(RandomEncounterDialogues);
      }
      if (XpPacks != null && __isset.xpPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPacks: ");
        __sb.Append(XpPacks);
      }
      if (StatsTypeInfos != null && __isset.statsTypeInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsTypeInfos: ");
        __sb.Append(StatsTypeInfos);
      }
      if (GridConfigurations != null && __isset.gridConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GridConfigurations: ");
        __sb.Append(GridConfigurations);
      }
      if (PrefightTips != null && __isset.prefightTips) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrefightTips: ");
        __sb.Append(PrefightTips);
      }
      // LoadingTips is a single struct, so unlike the list entries, its own ToString decides what
      // appears here.
      if (LoadingTips != null && __isset.loadingTips) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LoadingTips: ");
        __sb.Append(LoadingTips);
      }
      if (LocalizationInfos != null && __isset.localizationInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationInfos: ");
        __sb.Append(LocalizationInfos);
      }
      if (CharacterProfileInfos != null && __isset.characterProfileInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterProfileInfos: ");
        __sb.Append(CharacterProfileInfos);
      }
      if (CharacterClasses != null && __isset.characterClasses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterClasses: ");
        __sb.Append(CharacterClasses);
      }
      if (RarityLevelConfigurations != null && __isset.rarityLevelConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevelConfigurations: ");
        __sb.Append(RarityLevelConfigurations);
      }
      if (CombatStatsRatios != null && __isset.combatStatsRatios) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CombatStatsRatios: ");
        __sb.Append(CombatStatsRatios);
      }
      if (Skills != null && __isset.skills) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Skills: ");
        __sb.Append(Skills);
      }
      if (CurrencyVisuals != null && __isset.currencyVisuals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrencyVisuals: ");
        __sb.Append(CurrencyVisuals);
      }
      if (CustomCurrencies != null && __isset.customCurrencies) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomCurrencies: ");
        __sb.Append(CustomCurrencies);
      }
      if (LootPackOptions != null && __isset.lootPackOptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPackOptions: ");
        __sb.Append(LootPackOptions);
      }
      if (Subscriptions != null && __isset.subscriptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Subscriptions: ");
        __sb.Append(Subscriptions);
      }
      if (RankConfigurations != null && __isset.rankConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankConfigurations: ");
        __sb.Append(RankConfigurations);
      }
      if (CharacterConfigurations != null && __isset.characterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterConfigurations: ");
        __sb.Append(CharacterConfigurations);
      }
      if (GearConfigurations != null && __isset.gearConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearConfigurations: ");
        __sb.Append(GearConfigurations);
      }
      if (AiConfigurations != null && __isset.aiConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiConfigurations: ");
        __sb.Append(AiConfigurations);
      }
      if (CommandConfigurations != null && __isset.commandConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CommandConfigurations: ");
        __sb.Append(CommandConfigurations);
      }
      if (EncounterConfigurations != null && __isset.encounterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterConfigurations: ");
        __sb.Append(EncounterConfigurations);
      }
      if (EnvironmentsConfigurations != null && __isset.environmentsConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnvironmentsConfigurations: ");
        __sb.Append(EnvironmentsConfigurations);
      }
      if (GameplayConfigurations != null && __isset.gameplayConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameplayConfigurations: ");
        __sb.Append(GameplayConfigurations);
      }
      if (NotificationConfigurations != null && __isset.notificationConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationConfigurations: ");
        __sb.Append(NotificationConfigurations);
      }
      if (RandomEncounterConfigurations != null && __isset.randomEncounterConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterConfigurations: ");
        __sb.Append(RandomEncounterConfigurations);
      }
      if (RewardsConfigurations != null && __isset.rewardsConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardsConfigurations: ");
        __sb.Append(RewardsConfigurations);
      }
      if (StoreConfigurations != null && __isset.storeConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreConfigurations: ");
        __sb.Append(StoreConfigurations);
      }
      if (UiConfigurations != null && __isset.uiConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UiConfigurations: ");
        __sb.Append(UiConfigurations);
      }
      if (UnlockConfigurations != null && __isset.unlockConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockConfigurations: ");
        __sb.Append(UnlockConfigurations);
      }
      if (UpgradeConfigurations != null && __isset.upgradeConfigurations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeConfigurations: ");
        __sb.Append(UpgradeConfigurations);
      }
      if (AiDifficulties != null && __isset.aiDifficulties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiDifficulties: ");
        __sb.Append(AiDifficulties);
      }
      if (PromotionsData != null && __isset.promotionsData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionsData: ");
        __sb.Append(PromotionsData);
      }
      if (BuffInfos != null && __isset.buffInfos) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffInfos: ");
        __sb.Append(BuffInfos);
      }
      if (BuffDatas != null && __isset.buffDatas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffDatas: ");
        __sb.Append(BuffDatas);
      }
      if (BuffEffectModifierStats != null && __isset.buffEffectModifierStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectModifierStats: ");
        __sb.Append(BuffEffectModifierStats);
      }
      if (BuffEffectPreventAbilityTypes != null && __isset.buffEffectPreventAbilityTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectPreventAbilityTypes: ");
        __sb.Append(BuffEffectPreventAbilityTypes);
      }
      if (BuffEffectRemoveActionPoints != null && __isset.buffEffectRemoveActionPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectRemoveActionPoints: ");
        __sb.Append(BuffEffectRemoveActionPoints);
      }
      if (SkillEffectTypeAttackReversals != null && __isset.skillEffectTypeAttackReversals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypeAttackReversals: ");
        __sb.Append(SkillEffectTypeAttackReversals);
      }
      if (SkillEffectTypeBoardSwaps != null && __isset.skillEffectTypeBoardSwaps) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectTypeBoardSwaps: ");
        __sb.Append(SkillEffectTypeBoardSwaps);
      }
      if (SkillEffectConditionAttackTypes != null && __isset.skillEffectConditionAttackTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionAttackTypes: ");
        __sb.Append(SkillEffectConditionAttackTypes);
      }
      if (SkillEffectConditionCharacterProfiles != null && __isset.skillEffectConditionCharacterProfiles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionCharacterProfiles: ");
        __sb.Append(SkillEffectConditionCharacterProfiles);
      }
      if (SkillEffectConditionCriticalHits != null && __isset.skillEffectConditionCriticalHits) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionCriticalHits: ");
        __sb.Append(SkillEffectConditionCriticalHits);
      }
      if (SkillEffectConditionFocusActions != null && __isset.skillEffectConditionFocusActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionFocusActions: ");
        __sb.Append(SkillEffectConditionFocusActions);
      }
      if (SkillEffectConditionFumbleds != null && __isset.skillEffectConditionFumbleds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionFumbleds: ");
        __sb.Append(SkillEffectConditionFumbleds);
      }
      // Entries appear in ascending wire ID order, and this is the entry for field 69.
      if (SkillEffectConditionHealthRatios != null && __isset.skillEffectConditionHealthRatios) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffectConditionHealthRatios: ");
        __sb.Append(SkillEffectConditionHealthRatios);
      }
      // The closing parenthesis is appended even when no member qualified, giving GameData() for
      // an empty instance.
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
