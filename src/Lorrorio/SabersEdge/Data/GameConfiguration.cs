/*
 * Holds the game's top-level configuration as Thrift fields 1 to 21, most of them id strings
 * naming other configuration objects, plus a default currency struct, a list of main quest ids and
 * two further scalars. Read fills those fields through the setters, which raise the __isset flags;
 * Write and ToString emit reference fields only when non-null and flagged. A second layer of
 * read-only properties turns each id into the object it names through PartialHelper on first
 * access and caches it, and two texture properties load assets by paths that the resolved
 * environments configuration supplies. Only the id layer is serialized.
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
  public partial class GameConfiguration : TAbstractBase, TBase
  {
    /// <summary>
    /// Caches for the objects behind the id properties; each starts null, is filled on first access
    /// of its property, and is never read or written by Read, Write or ToString.
    /// </summary>
    private CharacterConfiguration _characterConfiguration;
    private GearConfiguration _gearConfiguration;
    private AIConfiguration _aiConfiguration;
    private CommandConfiguration _commandConfiguration;
    private EncounterConfiguration _encounterConfiguration;
    private EnvironmentsConfiguration _environmentsConfiguration;
    private GameplayConfiguration _gameplayConfiguration;
    private NotificationConfiguration _notificationConfiguration;
    private RandomEncounterConfiguration _randomEncounterConfiguration;
    private RewardsConfiguration _rewardsConfiguration;
    private StoreConfiguration _storeConfiguration;
    private UIConfiguration _uiConfiguration;
    private UnlockConfiguration _unlockConfiguration;
    private UpgradeConfiguration _upgradeConfiguration;
    private CurrencyVisual _doubloonCurrencyVisual;
    private CurrencyVisual _stoneCurrencyVisual;
    private CurrencyVisual _energyCurrencyVisual;
    private List<QuestEntityData> _mainQuestEntities;
    /// <summary>
    /// Texture caches filled by Resources.Load on the first successful access of
    /// PrefightBRDFTexture and CrewBRDFTexture.
    /// </summary>
    private UnityEngine.Texture _prefightBRDFTexture;
    private UnityEngine.Texture _crewBRDFTexture;

    public CharacterConfiguration CharacterConfiguration
    {
      // Resolves CharacterConfigurationId through PartialHelper.GetComponent the first time it is
      // read. The ?? stores only a non-null result, so a lookup that yields null is repeated on
      // every access; once stored, the object is returned even if CharacterConfigurationId is
      // later set to another id. The properties below follow the same pattern with their own id.
      get { return _characterConfiguration ?? (_characterConfiguration = PartialHelper.GetComponent<CharacterConfiguration>(CharacterConfigurationId)); }
    }

    public GearConfiguration GearConfiguration
    {
      get { return _gearConfiguration ?? (_gearConfiguration = PartialHelper.GetComponent<GearConfiguration>(GearConfigurationId)); }
    }

    public AIConfiguration AIConfiguration
    {
      // The property is spelled AIConfiguration while its id property is AiConfigurationId; both
      // refer to wire field 3.
      get { return _aiConfiguration ?? (_aiConfiguration = PartialHelper.GetComponent<AIConfiguration>(AiConfigurationId)); }
    }

    public CommandConfiguration CommandConfiguration
    {
      get { return _commandConfiguration ?? (_commandConfiguration = PartialHelper.GetComponent<CommandConfiguration>(CommandConfigurationId)); }
    }

    public EncounterConfiguration EncounterConfiguration
    {
      get { return _encounterConfiguration ?? (_encounterConfiguration = PartialHelper.GetComponent<EncounterConfiguration>(EncounterConfigurationId)); }
    }

    public EnvironmentsConfiguration EnvironmentsConfiguration
    {
      // Both texture properties read this one as well, so until EnvironmentsConfigurationId
      // resolves to an object they return null.
      get { return _environmentsConfiguration ?? (_environmentsConfiguration = PartialHelper.GetComponent<EnvironmentsConfiguration>(EnvironmentsConfigurationId)); }
    }

    public GameplayConfiguration GameplayConfiguration
    {
      get { return _gameplayConfiguration ?? (_gameplayConfiguration = PartialHelper.GetComponent<GameplayConfiguration>(GameplayConfigurationId)); }
    }

    public NotificationConfiguration NotificationConfiguration
    {
      get { return _notificationConfiguration ?? (_notificationConfiguration = PartialHelper.GetComponent<NotificationConfiguration>(NotificationConfigurationId)); }
    }

    public RandomEncounterConfiguration RandomEncounterConfiguration
    {
      get { return _randomEncounterConfiguration ?? (_randomEncounterConfiguration = PartialHelper.GetComponent<RandomEncounterConfiguration>(RandomEncounterConfigurationId)); }
    }

    public RewardsConfiguration RewardsConfiguration
    {
      get { return _rewardsConfiguration ?? (_rewardsConfiguration = PartialHelper.GetComponent<RewardsConfiguration>(RewardsConfigurationId)); }
    }

    public StoreConfiguration StoreConfiguration
    {
      get { return _storeConfiguration ?? (_storeConfiguration = PartialHelper.GetComponent<StoreConfiguration>(StoreConfigurationId)); }
    }

    public UIConfiguration UIConfiguration
    {
      // Reads UiConfigurationId, wire field 12.
      get { return _uiConfiguration ?? (_uiConfiguration = PartialHelper.GetComponent<UIConfiguration>(UiConfigurationId)); }
    }

    public UnlockConfiguration UnlockConfiguration
    {
      get { return _unlockConfiguration ?? (_unlockConfiguration = PartialHelper.GetComponent<UnlockConfiguration>(UnlockConfigurationId)); }
    }

    public UpgradeConfiguration UpgradeConfiguration
    {
      get { return _upgradeConfiguration ?? (_upgradeConfiguration = PartialHelper.GetComponent<UpgradeConfiguration>(UpgradeConfigurationId)); }
    }

    public CurrencyVisual DoubloonCurrencyVisual
    {
      // The three currency visuals share the CurrencyVisual type and differ only in the id they
      // look up and the cache they fill.
      get { return _doubloonCurrencyVisual ?? (_doubloonCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(DoubloonCurrencyVisualId)); }
    }

    public CurrencyVisual StoneCurrencyVisual
    {
      get { return _stoneCurrencyVisual ?? (_stoneCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(StoneCurrencyVisualId)); }
    }

    public CurrencyVisual EnergyCurrencyVisual
    {
      get { return _energyCurrencyVisual ?? (_energyCurrencyVisual = PartialHelper.GetComponent<CurrencyVisual>(EnergyCurrencyVisualId)); }
    }

    /// <summary>
    /// The main story's quest entities, in story order.
    /// </summary>
    public List<QuestEntityData> MainQuestEntities
    {
      // Resolves the whole id list through PartialHelper.GetList on first access; as with the
      // single lookups, a non-null result is kept, so later replacing MainQuestEntityIds leaves
      // this list as it was.
      get { return _mainQuestEntities ?? (_mainQuestEntities = PartialHelper.GetList<QuestEntityData>(MainQuestEntityIds)); }
    }

    /// <summary>
    /// The characters' lighting texture in the prefight screen, loaded from Resources by the path
    /// that the environments configuration gives (null without one).
    /// </summary>
    public UnityEngine.Texture PrefightBRDFTexture
    {
      get
      {
        // Loads only when nothing is cached yet, the environments configuration resolves, and its
        // path is non-empty. Resources.Load takes a path relative to a Resources folder without
        // extension and returns null when nothing matches; the cache then stays null and the load
        // is attempted again on the next access.
        if (_prefightBRDFTexture == null && EnvironmentsConfiguration != null && !string.IsNullOrEmpty(EnvironmentsConfiguration.PrefightBRDFTexturePath))
        {
          _prefightBRDFTexture = UnityEngine.Resources.Load<UnityEngine.Texture>(EnvironmentsConfiguration.PrefightBRDFTexturePath);
        }
        return _prefightBRDFTexture;
      }
    }

    /// <summary>
    /// The characters' lighting texture in the crew screen, as PrefightBRDFTexture.
    /// </summary>
    public UnityEngine.Texture CrewBRDFTexture
    {
      get
      {
        // Same steps as PrefightBRDFTexture with the crew path and its own cache, so the two
        // screens may use different textures or the same one.
        if (_crewBRDFTexture == null && EnvironmentsConfiguration != null && !string.IsNullOrEmpty(EnvironmentsConfiguration.CrewBRDFTexturePath))
        {
          _crewBRDFTexture = UnityEngine.Resources.Load<UnityEngine.Texture>(EnvironmentsConfiguration.CrewBRDFTexturePath);
        }
        return _crewBRDFTexture;
      }
    }

    /// <summary>
    /// Id strings for wire fields 1 to 14, declared in field order; each names one of the objects
    /// resolved by the properties above.
    /// </summary>
    private string _characterConfigurationId;
    private string _gearConfigurationId;
    private string _aiConfigurationId;
    private string _commandConfigurationId;
    private string _encounterConfigurationId;
    private string _environmentsConfigurationId;
    private string _gameplayConfigurationId;
    private string _notificationConfigurationId;
    private string _randomEncounterConfigurationId;
    private string _rewardsConfigurationId;
    private string _storeConfigurationId;
    private string _uiConfigurationId;
    private string _unlockConfigurationId;
    private string _upgradeConfigurationId;
    /// <summary>
    /// Field 15, the only nested struct; it is stored directly rather than looked up by id.
    /// </summary>
    private Currency _defaultCurrency;
    private string _doubloonCurrencyVisualId;
    private string _stoneCurrencyVisualId;
    private string _energyCurrencyVisualId;
    /// <summary>
    /// Field 19, the id list that MainQuestEntities resolves.
    /// </summary>
    private List<string> _mainQuestEntityIds;
    private string _facebookEventId;
    /// <summary>
    /// Field 21; being an int it defaults to 0, and only __isset tells whether that 0 was given.
    /// </summary>
    private int _nbSessionBeforeSecondDownload;

    /// <summary>
    /// One flag per wire field, raised by the matching setter even when the value is null; the
    /// resolved objects and textures have no flags.
    /// </summary>
    public Isset __isset;

    public string CharacterConfigurationId
    {
      get
      {
        return _characterConfigurationId;
      }
      set
      {
        // The flag goes up here, but Write still leaves the field out when the value is null.
        __isset.characterConfigurationId = true;
        this._characterConfigurationId = value;
      }
    }

    public string GearConfigurationId
    {
      get
      {
        return _gearConfigurationId;
      }
      set
      {
        __isset.gearConfigurationId = true;
        this._gearConfigurationId = value;
      }
    }

    public string AiConfigurationId
    {
      get
      {
        return _aiConfigurationId;
      }
      set
      {
        __isset.aiConfigurationId = true;
        this._aiConfigurationId = value;
      }
    }

    public string CommandConfigurationId
    {
      get
      {
        return _commandConfigurationId;
      }
      set
      {
        __isset.commandConfigurationId = true;
        this._commandConfigurationId = value;
      }
    }

    public string EncounterConfigurationId
    {
      get
      {
        return _encounterConfigurationId;
      }
      set
      {
        __isset.encounterConfigurationId = true;
        this._encounterConfigurationId = value;
      }
    }

    /// <summary>
    /// Setting this id after EnvironmentsConfiguration has resolved does not change the cached
    /// object or the textures already loaded from it.
    /// </summary>
    public string EnvironmentsConfigurationId
    {
      get
      {
        return _environmentsConfigurationId;
      }
      set
      {
        __isset.environmentsConfigurationId = true;
        this._environmentsConfigurationId = value;
      }
    }

    public string GameplayConfigurationId
    {
      get
      {
        return _gameplayConfigurationId;
      }
      set
      {
        __isset.gameplayConfigurationId = true;
        this._gameplayConfigurationId = value;
      }
    }

    public string NotificationConfigurationId
    {
      get
      {
        return _notificationConfigurationId;
      }
      set
      {
        __isset.notificationConfigurationId = true;
        this._notificationConfigurationId = value;
      }
    }

    public string RandomEncounterConfigurationId
    {
      get
      {
        return _randomEncounterConfigurationId;
      }
      set
      {
        __isset.randomEncounterConfigurationId = true;
        this._randomEncounterConfigurationId = value;
      }
    }

    public string RewardsConfigurationId
    {
      get
      {
        return _rewardsConfigurationId;
      }
      set
      {
        __isset.rewardsConfigurationId = true;
        this._rewardsConfigurationId = value;
      }
    }

    public string StoreConfigurationId
    {
      get
      {
        return _storeConfigurationId;
      }
      set
      {
        __isset.storeConfigurationId = true;
        this._storeConfigurationId = value;
      }
    }

    public string UiConfigurationId
    {
      get
      {
        return _uiConfigurationId;
      }
      set
      {
        __isset.uiConfigurationId = true;
        this._uiConfigurationId = value;
      }
    }

    public string UnlockConfigurationId
    {
      get
      {
        return _unlockConfigurationId;
      }
      set
      {
        __isset.unlockConfigurationId = true;
        this._unlockConfigurationId = value;
      }
    }

    public string UpgradeConfigurationId
    {
      get
      {
        return _upgradeConfigurationId;
      }
      set
      {
        __isset.upgradeConfigurationId = true;
        this._upgradeConfigurationId = value;
      }
    }

    /// <summary>
    /// Unlike the other reference fields, this setter takes the struct itself; Read assigns a fresh
    /// Currency here before filling it.
    /// </summary>
    public Currency DefaultCurrency
    {
      get
      {
        return _defaultCurrency;
      }
      set
      {
        __isset.defaultCurrency = true;
        this._defaultCurrency = value;
      }
    }

    /// <summary>
    /// Field 16, resolved by DoubloonCurrencyVisual; fields 17 and 18 do the same for the stone and
    /// energy visuals.
    /// </summary>
    public string DoubloonCurrencyVisualId
    {
      get
      {
        return _doubloonCurrencyVisualId;
      }
      set
      {
        __isset.doubloonCurrencyVisualId = true;
        this._doubloonCurrencyVisualId = value;
      }
    }

    public string StoneCurrencyVisualId
    {
      get
      {
        return _stoneCurrencyVisualId;
      }
      set
      {
        __isset.stoneCurrencyVisualId = true;
        this._stoneCurrencyVisualId = value;
      }
    }

    public string EnergyCurrencyVisualId
    {
      get
      {
        return _energyCurrencyVisualId;
      }
      set
      {
        __isset.energyCurrencyVisualId = true;
        this._energyCurrencyVisualId = value;
      }
    }

    public List<string> MainQuestEntityIds
    {
      get
      {
        return _mainQuestEntityIds;
      }
      set
      {
        // Replacing the list here does not touch the _mainQuestEntities cache.
        __isset.mainQuestEntityIds = true;
        this._mainQuestEntityIds = value;
      }
    }

    /// <summary>
    /// Field 20, a plain string with no resolved counterpart in this class; it passes the same
    /// null-and-flag test as the id fields.
    /// </summary>
    public string FacebookEventId
    {
      get
      {
        return _facebookEventId;
      }
      set
      {
        __isset.facebookEventId = true;
        this._facebookEventId = value;
      }
    }

    /// <summary>
    /// Read sets this only when field 21 arrives as I32; otherwise it stays 0 with the flag down.
    /// </summary>
    public int NbSessionBeforeSecondDownload
    {
      get
      {
        return _nbSessionBeforeSecondDownload;
      }
      set
      {
        __isset.nbSessionBeforeSecondDownload = true;
        this._nbSessionBeforeSecondDownload = value;
      }
    }


    /// <summary>
    /// Twenty-one flags, one for each field id from 1 to 21.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool characterConfigurationId;
      public bool gearConfigurationId;
      public bool aiConfigurationId;
      public bool commandConfigurationId;
      public bool encounterConfigurationId;
      public bool environmentsConfigurationId;
      public bool gameplayConfigurationId;
      public bool notificationConfigurationId;
      public bool randomEncounterConfigurationId;
      public bool rewardsConfigurationId;
      public bool storeConfigurationId;
      public bool uiConfigurationId;
      public bool unlockConfigurationId;
      public bool upgradeConfigurationId;
      public bool defaultCurrency;
      public bool doubloonCurrencyVisualId;
      public bool stoneCurrencyVisualId;
      public bool energyCurrencyVisualId;
      public bool mainQuestEntityIds;
      public bool facebookEventId;
      public bool nbSessionBeforeSecondDownload;
    }

    /// <summary>
    /// All references start null and the int 0, with every flag down, so a new instance writes only
    /// field 21.
    /// </summary>
    public GameConfiguration() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads headers until Stop; each case consumes exactly one value so the next header is read
      // from the right place, and ReadFieldEnd follows every field, skipped or not.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Ids 1 to 14, 16 to 18 and 20 expect strings, 15 a Currency struct, 19 a list of strings
        // and 21 an I32; each case checks the wire type first and skips the value on a mismatch,
        // leaving the property untouched.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              CharacterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GearConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              AiConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              CommandConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              EncounterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              EnvironmentsConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              GameplayConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              NotificationConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              RandomEncounterConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              RewardsConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              StoreConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              UiConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              UnlockConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              UpgradeConfigurationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              // A new Currency is created and assigned before its Read runs, so the flag is raised
              // and any earlier DefaultCurrency object is replaced rather than overwritten.
              DefaultCurrency = new Currency();
              DefaultCurrency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              DoubloonCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              StoneCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              EnergyCurrencyVisualId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                // A new list replaces the old one and is flagged before elements are read; with a
                // header count of 2, two strings are read and appended in wire order, and a count
                // of 0 leaves a set, empty list.
                MainQuestEntityIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  // Each element is a string read with ReadString, with no field header of its
                  // own.
                  _elem3 = iprot.ReadString();
                  MainQuestEntityIds.Add(_elem3);
                }
                // ReadListEnd pairs ReadListBegin and runs even for a count of 0.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              FacebookEventId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              // Field 21 must come as I32; an I64 there is skipped and the current value kept.
              NbSessionBeforeSecondDownload = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown ids are skipped by their declared type, so data with extra fields still
            // reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameConfiguration");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field, so each block sets Name, Type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      // Fields go out in id order; each reference field needs both a non-null value and a raised
      // flag.
      if (CharacterConfigurationId != null && __isset.characterConfigurationId) {
        field.Name = "characterConfigurationId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (GearConfigurationId != null && __isset.gearConfigurationId) {
        field.Name = "gearConfigurationId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GearConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (AiConfigurationId != null && __isset.aiConfigurationId) {
        field.Name = "aiConfigurationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AiConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (CommandConfigurationId != null && __isset.commandConfigurationId) {
        field.Name = "commandConfigurationId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CommandConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (EncounterConfigurationId != null && __isset.encounterConfigurationId) {
        field.Name = "encounterConfigurationId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EncounterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (EnvironmentsConfigurationId != null && __isset.environmentsConfigurationId) {
        field.Name = "environmentsConfigurationId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnvironmentsConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (GameplayConfigurationId != null && __isset.gameplayConfigurationId) {
        field.Name = "gameplayConfigurationId";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameplayConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (NotificationConfigurationId != null && __isset.notificationConfigurationId) {
        field.Name = "notificationConfigurationId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NotificationConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (RandomEncounterConfigurationId != null && __isset.randomEncounterConfigurationId) {
        field.Name = "randomEncounterConfigurationId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RandomEncounterConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (RewardsConfigurationId != null && __isset.rewardsConfigurationId) {
        field.Name = "rewardsConfigurationId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardsConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (StoreConfigurationId != null && __isset.storeConfigurationId) {
        field.Name = "storeConfigurationId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StoreConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UiConfigurationId != null && __isset.uiConfigurationId) {
        field.Name = "uiConfigurationId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UiConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UnlockConfigurationId != null && __isset.unlockConfigurationId) {
        field.Name = "unlockConfigurationId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UnlockConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (UpgradeConfigurationId != null && __isset.upgradeConfigurationId) {
        field.Name = "upgradeConfigurationId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeConfigurationId);
        oprot.WriteFieldEnd();
      }
      if (DefaultCurrency != null && __isset.defaultCurrency) {
        // Tagged Struct so that Read's case 15 accepts it and hands it to Currency.Read.
        field.Name = "defaultCurrency";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        // Currency.Write writes the nested struct between this field's begin and end calls.
        DefaultCurrency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DoubloonCurrencyVisualId != null && __isset.doubloonCurrencyVisualId) {
        field.Name = "doubloonCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DoubloonCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      if (StoneCurrencyVisualId != null && __isset.stoneCurrencyVisualId) {
        field.Name = "stoneCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StoneCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      if (EnergyCurrencyVisualId != null && __isset.energyCurrencyVisualId) {
        field.Name = "energyCurrencyVisualId";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnergyCurrencyVisualId);
        oprot.WriteFieldEnd();
      }
      // A flagged list may be empty; it then still writes a list header with count 0.
      if (MainQuestEntityIds != null && __isset.mainQuestEntityIds) {
        field.Name = "mainQuestEntityIds";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // The header declares String elements and the list's Count, and exactly that many
          // strings follow, which is what the reading loop relies on.
          oprot.WriteListBegin(new TList(TType.String, MainQuestEntityIds.Count));
          foreach (string _iter4 in MainQuestEntityIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FacebookEventId != null && __isset.facebookEventId) {
        field.Name = "facebookEventId";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookEventId);
        oprot.WriteFieldEnd();
      }
      // Field 21 is written with no flag check: an unset NbSessionBeforeSecondDownload goes out as
      // 0, and a reader of that data then has the field flagged.
      field.Name = "nbSessionBeforeSecondDownload";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NbSessionBeforeSecondDownload);
      oprot.WriteFieldEnd();
      // The Stop marker ends the field list and is what stops Read's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameConfiguration(");
      // __first suppresses the separator before the first printed field, so with only fields 1 and
      // 21 set the text has the shape GameConfiguration(CharacterConfigurationId: …,
      // NbSessionBeforeSecondDownload: …).
      bool __first = true;
      if (CharacterConfigurationId != null && __isset.characterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterConfigurationId: ");
        __sb.Append(CharacterConfigurationId);
      }
      if (GearConfigurationId != null && __isset.gearConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearConfigurationId: ");
        __sb.Append(GearConfigurationId);
      }
      if (AiConfigurationId != null && __isset.aiConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AiConfigurationId: ");
        __sb.Append(AiConfigurationId);
      }
      if (CommandConfigurationId != null && __isset.commandConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CommandConfigurationId: ");
        __sb.Append(CommandConfigurationId);
      }
      if (EncounterConfigurationId != null && __isset.encounterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterConfigurationId: ");
        __sb.Append(EncounterConfigurationId);
      }
      if (EnvironmentsConfigurationId != null && __isset.environmentsConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnvironmentsConfigurationId: ");
        __sb.Append(EnvironmentsConfigurationId);
      }
      if (GameplayConfigurationId != null && __isset.gameplayConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameplayConfigurationId: ");
        __sb.Append(GameplayConfigurationId);
      }
      if (NotificationConfigurationId != null && __isset.notificationConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationConfigurationId: ");
        __sb.Append(NotificationConfigurationId);
      }
      if (RandomEncounterConfigurationId != null && __isset.randomEncounterConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterConfigurationId: ");
        __sb.Append(RandomEncounterConfigurationId);
      }
      if (RewardsConfigurationId != null && __isset.rewardsConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardsConfigurationId: ");
        __sb.Append(RewardsConfigurationId);
      }
      if (StoreConfigurationId != null && __isset.storeConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreConfigurationId: ");
        __sb.Append(StoreConfigurationId);
      }
      if (UiConfigurationId != null && __isset.uiConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UiConfigurationId: ");
        __sb.Append(UiConfigurationId);
      }
      if (UnlockConfigurationId != null && __isset.unlockConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockConfigurationId: ");
        __sb.Append(UnlockConfigurationId);
      }
      if (UpgradeConfigurationId != null && __isset.upgradeConfigurationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeConfigurationId: ");
        __sb.Append(UpgradeConfigurationId);
      }
      if (DefaultCurrency != null && __isset.defaultCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultCurrency: ");
        // The text here is whatever Currency's own ToString returns.
        __sb.Append(DefaultCurrency);
      }
      if (DoubloonCurrencyVisualId != null && __isset.doubloonCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DoubloonCurrencyVisualId: ");
        __sb.Append(DoubloonCurrencyVisualId);
      }
      if (StoneCurrencyVisualId != null && __isset.stoneCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoneCurrencyVisualId: ");
        __sb.Append(StoneCurrencyVisualId);
      }
      if (EnergyCurrencyVisualId != null && __isset.energyCurrencyVisualId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyCurrencyVisualId: ");
        __sb.Append(EnergyCurrencyVisualId);
      }
      if (MainQuestEntityIds != null && __isset.mainQuestEntityIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MainQuestEntityIds: ");
        // Append on a List<string> uses the list's ToString, which gives its type name rather than
        // the ids.
        __sb.Append(MainQuestEntityIds);
      }
      if (FacebookEventId != null && __isset.facebookEventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookEventId: ");
        __sb.Append(FacebookEventId);
      }
      // Only the flag is tested, since an int is never null; the 0 that Write sends for an unset
      // value does not appear here.
      if (__isset.nbSessionBeforeSecondDownload) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NbSessionBeforeSecondDownload: ");
        __sb.Append(NbSessionBeforeSecondDownload);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
