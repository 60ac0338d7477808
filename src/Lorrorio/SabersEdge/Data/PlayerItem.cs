/*
 * Carries a player's profile as exchanged over Thrift: reward index and claim time, currency,
 * bounty completion times, progression and tracking structs, encounter completions, free loot
 * progress, subscriptions, energy update time and time zone. Read decodes fields 1 to 11 into
 * fresh objects, building maps by key and lists in wire order. Write sends them back in id order:
 * the three numeric fields are always present, the rest only when non-null and flagged.
 * UpdatePlayer copies the reward state, bounty times and currency onto a Player, passing currency
 * through the inventory with a StoreLocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class PlayerItem : TAbstractBase, TBase
  {
    /// <summary>
    /// Puts the server's profile onto the local player: the daily reward state, the days the daily
    /// bounties were claimed, and the currency through the inventory, so the change is tracked
    /// under the given store location. A profile without bounty claims or currency leaves the
    /// player's as they are.
    /// </summary>
    public void UpdatePlayer(Player player, StoreLocation location)
    {
      // Both reward values are copied without checking their flags, so a profile that did not
      // carry them overwrites the player's values with 0.
      player.LastDailyRewardIndex = DailyRewardIndex;
      player.DailyRewardLastClaimed = DailyRewardLastClaimed;
      // A null map, which is what Read leaves when field 4 is absent, keeps the player's existing
      // timestamps. An empty map from the stream is not null, so it replaces them.
      if (DailyBountyCompletionTimestamps != null)
      {
        player.DailyBountyCompletionTimestamps = DailyBountyCompletionTimestamps;
      }
      if (InGameCurrency != null)
      {
        player.Inventory.SetCurrency(InGameCurrency, location);
      }
    }

    private int _dailyRewardIndex;
    private double _dailyRewardLastClaimed;
    private Currency _inGameCurrency;
    private Dictionary<string, double> _dailyBountyCompletionTimestamps;
    private PlayerProgressionItem _progression;
    private PlayerTrackingItem _tracking;
    private Dictionary<string, EncounterCompletion> _encounterCompletions;
    private List<FreeLootProgress> _freeLootProgress;
    private Dictionary<string, ActiveSubscriptionInfo> _subscriptions;
    private double _energyLastUpdated;
    private string _timeZone;

    /// <summary>
    /// Setters raise these flags, Read's included. Write and ToString use them to drop reference
    /// fields that were never assigned, while the int and double fields are written regardless.
    /// </summary>
    public Isset __isset;

    public int DailyRewardIndex
    {
      get
      {
        return _dailyRewardIndex;
      }
      set
      {
        __isset.dailyRewardIndex = true;
        this._dailyRewardIndex = value;
      }
    }

    public double DailyRewardLastClaimed
    {
      get
      {
        return _dailyRewardLastClaimed;
      }
      set
      {
        __isset.dailyRewardLastClaimed = true;
        this._dailyRewardLastClaimed = value;
      }
    }

    /// <summary>
    /// Currency is the only field UpdatePlayer hands on through the player's inventory rather than
    /// assigning directly.
    /// </summary>
    public Currency InGameCurrency
    {
      get
      {
        return _inGameCurrency;
      }
      set
      {
        __isset.inGameCurrency = true;
        this._inGameCurrency = value;
      }
    }

    public Dictionary<string, double> DailyBountyCompletionTimestamps
    {
      get
      {
        return _dailyBountyCompletionTimestamps;
      }
      set
      {
        __isset.dailyBountyCompletionTimestamps = true;
        this._dailyBountyCompletionTimestamps = value;
      }
    }

    public PlayerProgressionItem Progression
    {
      get
      {
        return _progression;
      }
      set
      {
        __isset.progression = true;
        this._progression = value;
      }
    }

    public PlayerTrackingItem Tracking
    {
      get
      {
        return _tracking;
      }
      set
      {
        __isset.tracking = true;
        this._tracking = value;
      }
    }

    public Dictionary<string, EncounterCompletion> EncounterCompletions
    {
      get
      {
        return _encounterCompletions;
      }
      set
      {
        __isset.encounterCompletions = true;
        this._encounterCompletions = value;
      }
    }

    public List<FreeLootProgress> FreeLootProgress
    {
      get
      {
        return _freeLootProgress;
      }
      set
      {
        __isset.freeLootProgress = true;
        this._freeLootProgress = value;
      }
    }

    public Dictionary<string, ActiveSubscriptionInfo> Subscriptions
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

    public double EnergyLastUpdated
    {
      get
      {
        return _energyLastUpdated;
      }
      set
      {
        __isset.energyLastUpdated = true;
        this._energyLastUpdated = value;
      }
    }

    public string TimeZone
    {
      get
      {
        return _timeZone;
      }
      set
      {
        __isset.timeZone = true;
        this._timeZone = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool dailyRewardIndex;
      public bool dailyRewardLastClaimed;
      public bool inGameCurrency;
      public bool dailyBountyCompletionTimestamps;
      public bool progression;
      public bool tracking;
      public bool encounterCompletions;
      public bool freeLootProgress;
      public bool subscriptions;
      public bool energyLastUpdated;
      public bool timeZone;
    }

    /// <summary>
    /// No field is initialized, so every map, list and struct property is null until it is assigned
    /// or read.
    /// </summary>
    public PlayerItem() {
    }

    /// <summary>
    /// Read assigns only the fields present in the stream and leaves the others as they were.
    /// Reading into an instance that already holds data therefore mixes old and new values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header and the Stop marker ends the struct. Unknown ids and
        // wrongly typed fields are skipped whole, so the stream stays aligned.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Field 1 must be tagged I32; otherwise it is skipped and DailyRewardIndex keeps its
            // prior value.
            if (field.Type == TType.I32) {
              DailyRewardIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              DailyRewardLastClaimed = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new Currency is created before reading, so the nested struct fills a fresh
              // object instead of one shared with a previous value.
              InGameCurrency = new Currency();
              InGameCurrency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // Map entries alternate key and value, and the count from the header drives the
                // loop. A header count of 0 still yields an empty, non-null map with its flag set.
                DailyBountyCompletionTimestamps = new Dictionary<string, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  double _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadDouble();
                  // The indexer is used instead of Add, so a key repeated in the stream does not
                  // throw; the last value for that key wins.
                  DailyBountyCompletionTimestamps[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Progression = new PlayerProgressionItem();
              // Progression and Tracking are read into new instances by their own Read methods,
              // each consuming its nested struct up to its Stop marker.
              Progression.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Tracking = new PlayerTrackingItem();
              Tracking.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                EncounterCompletions = new Dictionary<string, EncounterCompletion>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  string _key7;
                  EncounterCompletion _val8;
                  _key7 = iprot.ReadString();
                  // Each value struct is read in full, up to its own Stop marker, right after its
                  // key and before the next key is read.
                  _val8 = new EncounterCompletion();
                  _val8.Read(iprot);
                  EncounterCompletions[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // The list is rebuilt from scratch and keeps the elements in wire order.
                FreeLootProgress = new List<FreeLootProgress>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  FreeLootProgress _elem11;
                  _elem11 = new FreeLootProgress();
                  _elem11.Read(iprot);
                  FreeLootProgress.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                // Subscriptions follow the same key-then-struct layout as encounter completions.
                Subscriptions = new Dictionary<string, ActiveSubscriptionInfo>();
                TMap _map12 = iprot.ReadMapBegin();
                for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
                {
                  string _key14;
                  ActiveSubscriptionInfo _val15;
                  _key14 = iprot.ReadString();
                  _val15 = new ActiveSubscriptionInfo();
                  _val15.Read(iprot);
                  Subscriptions[_key14] = _val15;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              // Like the other doubles here, EnergyLastUpdated is stored as read with no
              // conversion, and a field of another type leaves it unchanged.
              EnergyLastUpdated = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              // The time zone string is stored as read; nothing here parses or checks it.
              TimeZone = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ascending id order from 1 to 11, followed by the Stop marker that
    /// Read's loop waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // dailyRewardIndex and dailyRewardLastClaimed are sent on every write, flagged or not. A
      // reader therefore always sets both flags, even for default values of 0.
      field.Name = "dailyRewardIndex";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DailyRewardIndex);
      oprot.WriteFieldEnd();
      field.Name = "dailyRewardLastClaimed";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DailyRewardLastClaimed);
      oprot.WriteFieldEnd();
      // Reference fields are omitted when null or unflagged. For example, a PlayerItem given only
      // a DailyRewardIndex writes fields 1, 2 and 10 and nothing else.
      if (InGameCurrency != null && __isset.inGameCurrency) {
        field.Name = "inGameCurrency";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        InGameCurrency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DailyBountyCompletionTimestamps != null && __isset.dailyBountyCompletionTimestamps) {
        field.Name = "dailyBountyCompletionTimestamps";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The map header gives the key type, the value type and the entry count, which must
          // match the number of pairs written after it.
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, DailyBountyCompletionTimestamps.Count));
          // Entries go out in the dictionary's enumeration order, and each key is looked up again
          // by the indexer to fetch its value.
          foreach (string _iter16 in DailyBountyCompletionTimestamps.Keys)
          {
            oprot.WriteString(_iter16);
            oprot.WriteDouble(DailyBountyCompletionTimestamps[_iter16]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Progression != null && __isset.progression) {
        field.Name = "progression";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Progression.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Tracking != null && __isset.tracking) {
        field.Name = "tracking";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Tracking.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EncounterCompletions != null && __isset.encounterCompletions) {
        field.Name = "encounterCompletions";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, EncounterCompletions.Count));
          foreach (string _iter17 in EncounterCompletions.Keys)
          {
            oprot.WriteString(_iter17);
            // Each value writes itself as a nested struct directly after its key string.
            EncounterCompletions[_iter17].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FreeLootProgress != null && __isset.freeLootProgress) {
        field.Name = "freeLootProgress";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // The list header is written with the current count, and changing the list during the
          // loop makes the foreach enumerator throw.
          oprot.WriteListBegin(new TList(TType.Struct, FreeLootProgress.Count));
          foreach (FreeLootProgress _iter18 in FreeLootProgress)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Subscriptions != null && __isset.subscriptions) {
        field.Name = "subscriptions";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, Subscriptions.Count));
          foreach (string _iter19 in Subscriptions.Keys)
          {
            oprot.WriteString(_iter19);
            Subscriptions[_iter19].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // energyLastUpdated is written unconditionally, between the optional subscriptions and time
      // zone fields, keeping the ids ascending.
      field.Name = "energyLastUpdated";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EnergyLastUpdated);
      oprot.WriteFieldEnd();
      // A null time zone is left out even if flagged, so a fresh reader's TimeZone stays null.
      if (TimeZone != null && __isset.timeZone) {
        field.Name = "timeZone";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TimeZone);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerItem(");
      bool __first = true;
      // The int and double fields are shown whenever flagged, even at 0, while reference fields
      // must also be non-null.
      if (__isset.dailyRewardIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyRewardIndex: ");
        __sb.Append(DailyRewardIndex);
      }
      if (__isset.dailyRewardLastClaimed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyRewardLastClaimed: ");
        __sb.Append(DailyRewardLastClaimed);
      }
      if (InGameCurrency != null && __isset.inGameCurrency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InGameCurrency: ");
        __sb.Append(InGameCurrency);
      }
      if (DailyBountyCompletionTimestamps != null && __isset.dailyBountyCompletionTimestamps) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyCompletionTimestamps: ");
        // Maps and lists print through their own ToString, which for Dictionary and List gives the
        // type name, not the entries.
        __sb.Append(DailyBountyCompletionTimestamps);
      }
      if (Progression != null && __isset.progression) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progression: ");
        __sb.Append(Progression);
      }
      if (Tracking != null && __isset.tracking) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tracking: ");
        __sb.Append(Tracking);
      }
      if (EncounterCompletions != null && __isset.encounterCompletions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterCompletions: ");
        __sb.Append(EncounterCompletions);
      }
      if (FreeLootProgress != null && __isset.freeLootProgress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FreeLootProgress: ");
        __sb.Append(FreeLootProgress);
      }
      if (Subscriptions != null && __isset.subscriptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Subscriptions: ");
        __sb.Append(Subscriptions);
      }
      if (__isset.energyLastUpdated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyLastUpdated: ");
        // EnergyLastUpdated is appended using the current culture's number format.
        __sb.Append(EnergyLastUpdated);
      }
      if (TimeZone != null && __isset.timeZone) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeZone: ");
        __sb.Append(TimeZone);
      }
      // The closing parenthesis is added even when no field is set, giving "PlayerItem()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
