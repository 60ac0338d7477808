/*
 * Holds a set of integer rank values plus encounter ids that map to characters, regions and
 * factions, with Thrift serialization and on-demand resolution of those ids into objects. Read
 * fills the ranks and raw id fields through their setters, raising isset flags. Write always sends
 * the twelve ranks but sends strings, maps and the AI difficulty list only when they are non-null
 * and flagged. The resolved properties turn ids into Encounter, Character and Faction objects
 * through PartialHelper.GetComponent on first read. The three dictionaries are built by the shared
 * Resolve helper.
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
  public partial class UnlockConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// These are caches for the two resolved Encounter properties below, each filled the first time
    /// its lookup gives a non-null result.
    /// </summary>
    private Encounter _randomEncountersReinforcements;
    private Encounter _lootIncentivePopup;
    /// <summary>
    /// These are caches for Characters, Regions and Factions. Their keys are Encounter objects, so
    /// key equality follows Encounter's own Equals and GetHashCode.
    /// </summary>
    private Dictionary<Encounter, Character> _characters;
    private Dictionary<Encounter, RegionType> _regions;
    private Dictionary<Encounter, Faction> _factions;

    /// <summary>
    /// The encounter whose completion unlocks reinforcements in random encounters.
    /// </summary>
    public Encounter RandomEncountersReinforcements
    {
      // The ?? retries the lookup on every read while it yields null. Once an Encounter is found,
      // it is kept even if RandomEncountersReinforcementsId is reassigned later.
      get { return _randomEncountersReinforcements ?? (_randomEncountersReinforcements = PartialHelper.GetComponent<Encounter>(RandomEncountersReinforcementsId)); }
    }

    /// <summary>
    /// The encounter whose completion unlocks the loot incentive popup.
    /// </summary>
    public Encounter LootIncentivePopup
    {
      // This uses the same caching rule as above, keyed on LootIncentivePopupId.
      get { return _lootIncentivePopup ?? (_lootIncentivePopup = PartialHelper.GetComponent<Encounter>(LootIncentivePopupId)); }
    }

    /// <summary>
    /// The character that completing each encounter unlocks, resolved from CharactersIds
    /// (encounter id to character id) in its order; pairs that do not resolve are left out.
    /// </summary>
    public Dictionary<Encounter, Character> Characters
    {
      // Resolve never returns null, so this dictionary is built once on the first read, even when
      // it is empty, and later assignments to CharactersIds do not rebuild it.
      get { return _characters ?? (_characters = Resolve(CharactersIds, id => PartialHelper.GetComponent<Character>(id))); }
    }

    /// <summary>
    /// The region that completing each encounter unlocks, from RegionsIds (encounter id to region).
    /// </summary>
    public Dictionary<Encounter, RegionType> Regions
    {
      // The identity selector passes each RegionType through unchanged, and an enum value is never
      // null. A region pair is therefore dropped only when its encounter id fails to resolve or
      // repeats an encounter already added. Example: {"e1": r, "e9": r} where only e1 resolves
      // yields one entry.
      get { return _regions ?? (_regions = Resolve(RegionsIds, region => region)); }
    }

    /// <summary>
    /// The faction that completing each encounter unlocks, from FactionsIds (encounter id to faction
    /// id).
    /// </summary>
    public Dictionary<Encounter, Faction> Factions
    {
      // A faction pair is kept only when both its encounter id and its faction id resolve to
      // non-null objects.
      get { return _factions ?? (_factions = Resolve(FactionsIds, id => PartialHelper.GetComponent<Faction>(id))); }
    }

    /// <summary>
    /// Builds an Encounter-keyed dictionary from an id-keyed one. Each key goes through
    /// PartialHelper.GetComponent&lt;Encounter&gt; and each value through the given selector, and
    /// the pair is added only when both results are non-null. A null source gives an empty
    /// dictionary, not null.
    /// </summary>
    private static Dictionary<Encounter, TValue> Resolve<TSource, TValue>(Dictionary<string, TSource> ids, Func<TSource, TValue> resolve)
    {
      var result = new Dictionary<Encounter, TValue>();
      if (ids == null)
      {
        return result;
      }
      foreach (var kvp in ids)
      {
        var encounter = PartialHelper.GetComponent<Encounter>(kvp.Key);
        // The selector runs for every pair, even when the encounter lookup has just returned null,
        // so each value id is looked up once per build.
        var value = resolve(kvp.Value);
        // ContainsKey guards Add against two source keys that resolve to equal Encounter objects,
        // and the first pair in enumeration order stays. Example: {"a": "x", "b": "y"}, where a
        // and b resolve to the same encounter, keeps the value resolved from x. If x fails to
        // resolve, a is dropped and b's pair is added instead.
        if (encounter != null && value != null && !result.ContainsKey(encounter))
        {
          result.Add(encounter, value);
        }
      }
      return result;
    }

    private string _id;
    /// <summary>
    /// These are twelve rank values, fields 2 through 13 on the wire, each an I32 that Write sends
    /// whether or not it was set.
    /// </summary>
    private int _randomEncounterRank;
    private int _multiplayerRank;
    private int _eventsRank;
    private int _sideQuestRank;
    private int _dailyQuestRank;
    private int _promotionRank;
    private int _focusRank;
    private int _exoticRank;
    private int _forgeRank;
    private int _worldTravelRank;
    private int _messageBoxRank;
    private int _dailyBountiesRank;
    /// <summary>
    /// These are the raw ids behind the resolved properties above. Only these are serialized, never
    /// the resolved objects.
    /// </summary>
    private string _randomEncountersReinforcementsId;
    private string _lootIncentivePopupId;
    private Dictionary<string, string> _charactersIds;
    /// <summary>
    /// Region values travel as I32, and any int read becomes a RegionType value, including numbers
    /// with no named member, as C# enum casts allow.
    /// </summary>
    private Dictionary<string, RegionType> _regionsIds;
    private Dictionary<string, string> _factionsIds;
    /// <summary>
    /// Default AI difficulty entries, field 19, each a nested struct that reads and writes itself.
    /// </summary>
    private List<UnlockRequirementAIDifficulty> _defaultAIDifficulties;

    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Every setter raises its flag, even when given 0 or null, so a flag means "assigned", not
        // "non-default".
        __isset.id = true;
        this._id = value;
      }
    }

    public int RandomEncounterRank
    {
      get
      {
        return _randomEncounterRank;
      }
      set
      {
        __isset.randomEncounterRank = true;
        this._randomEncounterRank = value;
      }
    }

    public int MultiplayerRank
    {
      get
      {
        return _multiplayerRank;
      }
      set
      {
        __isset.multiplayerRank = true;
        this._multiplayerRank = value;
      }
    }

    public int EventsRank
    {
      get
      {
        return _eventsRank;
      }
      set
      {
        __isset.eventsRank = true;
        this._eventsRank = value;
      }
    }

    public int SideQuestRank
    {
      get
      {
        return _sideQuestRank;
      }
      set
      {
        __isset.sideQuestRank = true;
        this._sideQuestRank = value;
      }
    }

    public int DailyQuestRank
    {
      get
      {
        return _dailyQuestRank;
      }
      set
      {
        __isset.dailyQuestRank = true;
        this._dailyQuestRank = value;
      }
    }

    public int PromotionRank
    {
      get
      {
        return _promotionRank;
      }
      set
      {
        __isset.promotionRank = true;
        this._promotionRank = value;
      }
    }

    public int FocusRank
    {
      get
      {
        return _focusRank;
      }
      set
      {
        __isset.focusRank = true;
        this._focusRank = value;
      }
    }

    public int ExoticRank
    {
      get
      {
        return _exoticRank;
      }
      set
      {
        __isset.exoticRank = true;
        this._exoticRank = value;
      }
    }

    public int ForgeRank
    {
      get
      {
        return _forgeRank;
      }
      set
      {
        __isset.forgeRank = true;
        this._forgeRank = value;
      }
    }

    public int WorldTravelRank
    {
      get
      {
        return _worldTravelRank;
      }
      set
      {
        __isset.worldTravelRank = true;
        this._worldTravelRank = value;
      }
    }

    public int MessageBoxRank
    {
      get
      {
        return _messageBoxRank;
      }
      set
      {
        __isset.messageBoxRank = true;
        this._messageBoxRank = value;
      }
    }

    public int DailyBountiesRank
    {
      get
      {
        return _dailyBountiesRank;
      }
      set
      {
        __isset.dailyBountiesRank = true;
        this._dailyBountiesRank = value;
      }
    }

    public string RandomEncountersReinforcementsId
    {
      get
      {
        return _randomEncountersReinforcementsId;
      }
      set
      {
        __isset.randomEncountersReinforcementsId = true;
        this._randomEncountersReinforcementsId = value;
      }
    }

    public string LootIncentivePopupId
    {
      get
      {
        return _lootIncentivePopupId;
      }
      set
      {
        __isset.lootIncentivePopupId = true;
        this._lootIncentivePopupId = value;
      }
    }

    public Dictionary<string, string> CharactersIds
    {
      get
      {
        return _charactersIds;
      }
      set
      {
        __isset.charactersIds = true;
        this._charactersIds = value;
      }
    }

    public Dictionary<string, RegionType> RegionsIds
    {
      get
      {
        return _regionsIds;
      }
      set
      {
        __isset.regionsIds = true;
        this._regionsIds = value;
      }
    }

    public Dictionary<string, string> FactionsIds
    {
      get
      {
        return _factionsIds;
      }
      set
      {
        __isset.factionsIds = true;
        this._factionsIds = value;
      }
    }

    public List<UnlockRequirementAIDifficulty> DefaultAIDifficulties
    {
      get
      {
        return _defaultAIDifficulties;
      }
      set
      {
        __isset.defaultAIDifficulties = true;
        this._defaultAIDifficulties = value;
      }
    }


    /// <summary>
    /// Holds nineteen flags, one per wire field, all starting false. For the ranks they only gate
    /// ToString, because Write sends ranks unconditionally.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
      public bool randomEncounterRank;
      public bool multiplayerRank;
      public bool eventsRank;
      public bool sideQuestRank;
      public bool dailyQuestRank;
      public bool promotionRank;
      public bool focusRank;
      public bool exoticRank;
      public bool forgeRank;
      public bool worldTravelRank;
      public bool messageBoxRank;
      public bool dailyBountiesRank;
      public bool randomEncountersReinforcementsId;
      public bool lootIncentivePopupId;
      public bool charactersIds;
      public bool regionsIds;
      public bool factionsIds;
      public bool defaultAIDifficulties;
    }

    public UnlockConfiguration() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the stop marker, in whatever order they arrive. Each case checks the
      // wire type first and skips the field on a mismatch, leaving the property and its flag as
      // they were.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // A rank that arrives as another type, for example a string, is skipped, and the
              // rank keeps its earlier value (0 on a new instance).
              RandomEncounterRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MultiplayerRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              EventsRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SideQuestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              DailyQuestRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              PromotionRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              FocusRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              ExoticRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              ForgeRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              WorldTravelRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              MessageBoxRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              DailyBountiesRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              // Only the id is stored here; RandomEncountersReinforcements resolves it later, on
              // first read.
              RandomEncountersReinforcementsId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              LootIncentivePopupId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Map) {
              {
                // The map is created and flagged before its entries are read, and a repeated field
                // 16 replaces it wholesale.
                CharactersIds = new Dictionary<string, string>();
                TMap _map1 = iprot.ReadMapBegin();
                // The loop runs for the count in the map header. A count of 0 leaves an empty but
                // flagged map, which Resolve turns into an empty dictionary.
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  string _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadString();
                  // The indexer is used instead of Add, so a key repeated inside the wire map
                  // keeps its last value instead of throwing.
                  CharactersIds[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Map) {
              {
                // Region values arrive as I32 and go into Regions unchanged, so they need no
                // component lookup.
                RegionsIds = new Dictionary<string, RegionType>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  string _key7;
                  RegionType _val8;
                  _key7 = iprot.ReadString();
                  // Each entry is a string key followed by an I32 value, the same order that Write
                  // uses.
                  _val8 = (RegionType)iprot.ReadI32();
                  RegionsIds[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Map) {
              {
                FactionsIds = new Dictionary<string, string>();
                TMap _map9 = iprot.ReadMapBegin();
                for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                {
                  string _key11;
                  string _val12;
                  _key11 = iprot.ReadString();
                  _val12 = iprot.ReadString();
                  // The same last-value-wins rule as in field 16 applies to repeated keys.
                  FactionsIds[_key11] = _val12;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                // The list is created and flagged before any element is read, so a failure inside
                // an element's Read leaves a partial list in place.
                DefaultAIDifficulties = new List<UnlockRequirementAIDifficulty>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  UnlockRequirementAIDifficulty _elem15;
                  _elem15 = new UnlockRequirementAIDifficulty();
                  // Each element reads itself from the same protocol and consumes exactly its own
                  // nested struct before the next one begins.
                  _elem15.Read(iprot);
                  DefaultAIDifficulties.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown ids are skipped whole, so the stream stays aligned for the next field.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in id order from 1 to 19, although Read accepts them in any order.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UnlockConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is left out when null even if flagged, because assigning null through the setter still
      // raises the flag.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Ranks 2 to 13 go out unconditionally in id order. A rank that was never set is written as
      // 0, and a reader then sees it flagged.
      field.Name = "randomEncounterRank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RandomEncounterRank);
      oprot.WriteFieldEnd();
      field.Name = "multiplayerRank";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MultiplayerRank);
      oprot.WriteFieldEnd();
      field.Name = "eventsRank";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventsRank);
      oprot.WriteFieldEnd();
      field.Name = "sideQuestRank";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SideQuestRank);
      oprot.WriteFieldEnd();
      field.Name = "dailyQuestRank";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyQuestRank);
      oprot.WriteFieldEnd();
      field.Name = "promotionRank";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PromotionRank);
      oprot.WriteFieldEnd();
      field.Name = "focusRank";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FocusRank);
      oprot.WriteFieldEnd();
      field.Name = "exoticRank";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExoticRank);
      oprot.WriteFieldEnd();
      field.Name = "forgeRank";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ForgeRank);
      oprot.WriteFieldEnd();
      field.Name = "worldTravelRank";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(WorldTravelRank);
      oprot.WriteFieldEnd();
      field.Name = "messageBoxRank";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MessageBoxRank);
      oprot.WriteFieldEnd();
      field.Name = "dailyBountiesRank";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyBountiesRank);
      oprot.WriteFieldEnd();
      // From field 14 on, each field is written only when it is non-null and flagged, so an
      // unassigned reference field is absent rather than sent empty.
      if (RandomEncountersReinforcementsId != null && __isset.randomEncountersReinforcementsId) {
        field.Name = "randomEncountersReinforcementsId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RandomEncountersReinforcementsId);
        oprot.WriteFieldEnd();
      }
      if (LootIncentivePopupId != null && __isset.lootIncentivePopupId) {
        field.Name = "lootIncentivePopupId";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootIncentivePopupId);
        oprot.WriteFieldEnd();
      }
      // CharactersIds and FactionsIds share this layout, with string keys and string values.
      if (CharactersIds != null && __isset.charactersIds) {
        field.Name = "charactersIds";
        field.Type = TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          // The header states key type, value type and count. The loop then writes key and value
          // pairs in the dictionary's enumeration order, fetching each value by its key.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, CharactersIds.Count));
          foreach (string _iter16 in CharactersIds.Keys)
          {
            oprot.WriteString(_iter16);
            oprot.WriteString(CharactersIds[_iter16]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RegionsIds != null && __isset.regionsIds) {
        field.Name = "regionsIds";
        field.Type = TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, RegionsIds.Count));
          foreach (string _iter17 in RegionsIds.Keys)
          {
            oprot.WriteString(_iter17);
            // RegionType goes out as its underlying int, mirroring the cast in Read.
            oprot.WriteI32((int)RegionsIds[_iter17]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FactionsIds != null && __isset.factionsIds) {
        field.Name = "factionsIds";
        field.Type = TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, FactionsIds.Count));
          foreach (string _iter18 in FactionsIds.Keys)
          {
            oprot.WriteString(_iter18);
            oprot.WriteString(FactionsIds[_iter18]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The difficulty list follows the same presence rule, so an empty list that is flagged still
      // goes out with a count of 0.
      if (DefaultAIDifficulties != null && __isset.defaultAIDifficulties) {
        field.Name = "defaultAIDifficulties";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // Elements are written as nested structs, each through its own Write, under a header
          // that gives the count.
          oprot.WriteListBegin(new TList(TType.Struct, DefaultAIDifficulties.Count));
          foreach (UnlockRequirementAIDifficulty _iter19 in DefaultAIDifficulties)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read's loop breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UnlockConfiguration(");
      // Builds "UnlockConfiguration(Name: value, ...)" from flagged fields only, and __first keeps
      // the separator off the first entry.
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Ranks print only when flagged, so a rank that Write would send as 0 may be missing here.
      if (__isset.randomEncounterRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterRank: ");
        __sb.Append(RandomEncounterRank);
      }
      if (__isset.multiplayerRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerRank: ");
        __sb.Append(MultiplayerRank);
      }
      if (__isset.eventsRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventsRank: ");
        __sb.Append(EventsRank);
      }
      if (__isset.sideQuestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SideQuestRank: ");
        __sb.Append(SideQuestRank);
      }
      if (__isset.dailyQuestRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyQuestRank: ");
        __sb.Append(DailyQuestRank);
      }
      if (__isset.promotionRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionRank: ");
        __sb.Append(PromotionRank);
      }
      if (__isset.focusRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FocusRank: ");
        __sb.Append(FocusRank);
      }
      if (__isset.exoticRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExoticRank: ");
        __sb.Append(ExoticRank);
      }
      if (__isset.forgeRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForgeRank: ");
        __sb.Append(ForgeRank);
      }
      if (__isset.worldTravelRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorldTravelRank: ");
        __sb.Append(WorldTravelRank);
      }
      if (__isset.messageBoxRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageBoxRank: ");
        __sb.Append(MessageBoxRank);
      }
      if (__isset.dailyBountiesRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesRank: ");
        __sb.Append(DailyBountiesRank);
      }
      if (RandomEncountersReinforcementsId != null && __isset.randomEncountersReinforcementsId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncountersReinforcementsId: ");
        __sb.Append(RandomEncountersReinforcementsId);
      }
      if (LootIncentivePopupId != null && __isset.lootIncentivePopupId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootIncentivePopupId: ");
        __sb.Append(LootIncentivePopupId);
      }
      if (CharactersIds != null && __isset.charactersIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharactersIds: ");
        // Dictionary and list values print through their own ToString, which for these collection
        // types gives the type name, not the entries.
        __sb.Append(CharactersIds);
      }
      if (RegionsIds != null && __isset.regionsIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RegionsIds: ");
        __sb.Append(RegionsIds);
      }
      if (FactionsIds != null && __isset.factionsIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionsIds: ");
        __sb.Append(FactionsIds);
      }
      if (DefaultAIDifficulties != null && __isset.defaultAIDifficulties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultAIDifficulties: ");
        __sb.Append(DefaultAIDifficulties);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
