/*
 * Holds a player's progression record (rank, reputation, current region, quest states, unlock
 * lists, tracked events, achievements and daily bounty progress) and converts it to and from a
 * Thrift protocol stream. Every property setter raises a matching flag in __isset, and Write
 * checks those flags, together with a null test, before emitting any collection or nested struct.
 * The three integer fields are written on every call. Read walks the incoming fields by numeric ID
 * until a Stop marker and assigns through the setters, so the flags end up showing what arrived.
 * Nested QuestStateItem and DailyBountiesProgressItem values read and write themselves through
 * their own Read and Write.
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
  public partial class PlayerProgressionItem : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the properties below. Assigning a field directly skips its __isset flag,
    /// so Write would then leave out a collection or struct stored that way.
    /// </summary>
    private int _rank;
    private int _reputation;
    private RegionType _currentRegion;
    private Dictionary<string, QuestStateItem> _questProgression;
    private List<string> _unlockedCharacterNames;
    private List<string> _lastUnlockedCharacterNames;
    private List<RegionType> _unlockedRegionsToShow;
    private List<int> _tutorialsCompleted;
    private List<string> _trackedEventIds;
    private Dictionary<string, string> _trackedSideQuestEventIds;
    private List<string> _unlockedAchievementIds;
    private DailyBountiesProgressItem _dailyBountiesProgression;

    /// <summary>
    /// Per-field presence flags, all false on a new instance. A setter raises its flag and nothing
    /// here lowers it, so assigning null later leaves the flag true; Write and ToString therefore
    /// test reference fields for null as well as for the flag.
    /// </summary>
    public Isset __isset;

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        // The flag records that a value was assigned, not that it differs from the default, so
        // setting Rank to 0 still marks it as present.
        __isset.rank = true;
        this._rank = value;
      }
    }

    public int Reputation
    {
      get
      {
        return _reputation;
      }
      set
      {
        __isset.reputation = true;
        this._reputation = value;
      }
    }

    public RegionType CurrentRegion
    {
      get
      {
        return _currentRegion;
      }
      set
      {
        __isset.currentRegion = true;
        this._currentRegion = value;
      }
    }

    public Dictionary<string, QuestStateItem> QuestProgression
    {
      get
      {
        return _questProgression;
      }
      set
      {
        // Assigning null still raises the flag, but Write and ToString leave the field out because
        // they also require a non-null value.
        __isset.questProgression = true;
        this._questProgression = value;
      }
    }

    public List<string> UnlockedCharacterNames
    {
      get
      {
        return _unlockedCharacterNames;
      }
      set
      {
        __isset.unlockedCharacterNames = true;
        this._unlockedCharacterNames = value;
      }
    }

    public List<string> LastUnlockedCharacterNames
    {
      get
      {
        return _lastUnlockedCharacterNames;
      }
      set
      {
        __isset.lastUnlockedCharacterNames = true;
        this._lastUnlockedCharacterNames = value;
      }
    }

    public List<RegionType> UnlockedRegionsToShow
    {
      get
      {
        return _unlockedRegionsToShow;
      }
      set
      {
        __isset.unlockedRegionsToShow = true;
        this._unlockedRegionsToShow = value;
      }
    }

    public List<int> TutorialsCompleted
    {
      get
      {
        return _tutorialsCompleted;
      }
      set
      {
        __isset.tutorialsCompleted = true;
        this._tutorialsCompleted = value;
      }
    }

    public List<string> TrackedEventIds
    {
      get
      {
        return _trackedEventIds;
      }
      set
      {
        __isset.trackedEventIds = true;
        this._trackedEventIds = value;
      }
    }

    public Dictionary<string, string> TrackedSideQuestEventIds
    {
      get
      {
        return _trackedSideQuestEventIds;
      }
      set
      {
        __isset.trackedSideQuestEventIds = true;
        this._trackedSideQuestEventIds = value;
      }
    }

    public List<string> UnlockedAchievementIds
    {
      get
      {
        return _unlockedAchievementIds;
      }
      set
      {
        __isset.unlockedAchievementIds = true;
        this._unlockedAchievementIds = value;
      }
    }

    public DailyBountiesProgressItem DailyBountiesProgression
    {
      get
      {
        return _dailyBountiesProgression;
      }
      set
      {
        __isset.dailyBountiesProgression = true;
        this._dailyBountiesProgression = value;
      }
    }


    /// <summary>
    /// One flag per serialized field, named after the field's wire name.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool rank;
      public bool reputation;
      public bool currentRegion;
      public bool questProgression;
      public bool unlockedCharacterNames;
      public bool lastUnlockedCharacterNames;
      public bool unlockedRegionsToShow;
      public bool tutorialsCompleted;
      public bool trackedEventIds;
      public bool trackedSideQuestEventIds;
      public bool unlockedAchievementIds;
      public bool dailyBountiesProgression;
    }

    /// <summary>
    /// Leaves every collection null and every flag false, so a caller must assign a list or
    /// dictionary before adding to it; for example, TutorialsCompleted.Add would throw
    /// NullReferenceException on a fresh instance.
    /// </summary>
    public PlayerProgressionItem() {
    }

    /// <summary>
    /// Expects the protocol to be positioned at the start of this struct, and consumes everything
    /// up to and including its end marker. Fields missing from the stream keep their current values
    /// and flags.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker written by Write ends the field loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch goes by field ID only, so the field names on the wire do not matter.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              // A known ID arriving with an unexpected wire type is skipped whole, which keeps the
              // stream aligned for the fields that follow.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Reputation = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast does not check the number, so an integer with no matching RegionType
              // member is kept as an undefined enum value.
              CurrentRegion = (RegionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any existing one, so reading into a reused instance
                // does not merge with earlier quest entries.
                QuestProgression = new Dictionary<string, QuestStateItem>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  QuestStateItem _val4;
                  _key3 = iprot.ReadString();
                  // Each value is a nested struct that consumes its own fields from the same
                  // protocol.
                  _val4 = new QuestStateItem();
                  _val4.Read(iprot);
                  // Indexer assignment lets a repeated key overwrite the earlier entry; a map
                  // header with count 3 whose entries share one key twice leaves 2 entries.
                  QuestProgression[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // Lists keep duplicates and preserve wire order, and each read starts from a new
                // empty list.
                UnlockedCharacterNames = new List<string>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  string _elem7;
                  _elem7 = iprot.ReadString();
                  UnlockedCharacterNames.Add(_elem7);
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
                LastUnlockedCharacterNames = new List<string>();
                TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  string _elem10;
                  _elem10 = iprot.ReadString();
                  LastUnlockedCharacterNames.Add(_elem10);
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
                UnlockedRegionsToShow = new List<RegionType>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  RegionType _elem13;
                  // Each element goes through the same unchecked int-to-enum cast as
                  // CurrentRegion.
                  _elem13 = (RegionType)iprot.ReadI32();
                  UnlockedRegionsToShow.Add(_elem13);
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
                TutorialsCompleted = new List<int>();
                TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  int _elem16;
                  _elem16 = iprot.ReadI32();
                  TutorialsCompleted.Add(_elem16);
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
                TrackedEventIds = new List<string>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                {
                  string _elem19;
                  _elem19 = iprot.ReadString();
                  TrackedEventIds.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              {
                TrackedSideQuestEventIds = new Dictionary<string, string>();
                TMap _map20 = iprot.ReadMapBegin();
                for( int _i21 = 0; _i21 < _map20.Count; ++_i21)
                {
                  string _key22;
                  string _val23;
                  _key22 = iprot.ReadString();
                  _val23 = iprot.ReadString();
                  // A repeated key keeps only the last value read for it, as in the quest map.
                  TrackedSideQuestEventIds[_key22] = _val23;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                UnlockedAchievementIds = new List<string>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  string _elem26;
                  _elem26 = iprot.ReadString();
                  UnlockedAchievementIds.Add(_elem26);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              // A fresh nested instance is created before reading, so its flags start clear and
              // reflect only the nested fields present.
              DailyBountiesProgression = new DailyBountiesProgressItem();
              DailyBountiesProgression.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so a stream carrying extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for read and skipped fields alike, so every ReadFieldBegin is paired with its end.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ID order 1 to 12, followed by a Stop marker that Read relies on to finish.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerProgressionItem");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and each block overwrites its Name, Type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      // Rank, Reputation and CurrentRegion are written without checking their flags. A fresh
      // instance therefore sends 0 for each, and reading that output gives Rank 0 with
      // __isset.rank true.
      field.Name = "rank";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
      field.Name = "reputation";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Reputation);
      oprot.WriteFieldEnd();
      field.Name = "currentRegion";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The enum goes on the wire as its underlying integer, which Read casts back.
      oprot.WriteI32((int)CurrentRegion);
      oprot.WriteFieldEnd();
      // Both a non-null value and a raised flag are required; otherwise the field is left out
      // entirely and the reader keeps its own value.
      if (QuestProgression != null && __isset.questProgression) {
        field.Name = "questProgression";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from Count before iterating, so the dictionary must not change
          // while it is written. Entries follow the dictionary's enumeration order.
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, QuestProgression.Count));
          foreach (string _iter27 in QuestProgression.Keys)
          {
            oprot.WriteString(_iter27);
            // Each value's own Write is called, so every QuestStateItem in the map must be
            // non-null.
            QuestProgression[_iter27].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockedCharacterNames != null && __isset.unlockedCharacterNames) {
        field.Name = "unlockedCharacterNames";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and count, which the reader uses to size its
          // loop.
          oprot.WriteListBegin(new TList(TType.String, UnlockedCharacterNames.Count));
          foreach (string _iter28 in UnlockedCharacterNames)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LastUnlockedCharacterNames != null && __isset.lastUnlockedCharacterNames) {
        field.Name = "lastUnlockedCharacterNames";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, LastUnlockedCharacterNames.Count));
          foreach (string _iter29 in LastUnlockedCharacterNames)
          {
            oprot.WriteString(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockedRegionsToShow != null && __isset.unlockedRegionsToShow) {
        field.Name = "unlockedRegionsToShow";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, UnlockedRegionsToShow.Count));
          foreach (RegionType _iter30 in UnlockedRegionsToShow)
          {
            // Regions are written as integers, matching the per-element cast in Read.
            oprot.WriteI32((int)_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TutorialsCompleted != null && __isset.tutorialsCompleted) {
        field.Name = "tutorialsCompleted";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, TutorialsCompleted.Count));
          foreach (int _iter31 in TutorialsCompleted)
          {
            oprot.WriteI32(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TrackedEventIds != null && __isset.trackedEventIds) {
        field.Name = "trackedEventIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, TrackedEventIds.Count));
          foreach (string _iter32 in TrackedEventIds)
          {
            oprot.WriteString(_iter32);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TrackedSideQuestEventIds != null && __isset.trackedSideQuestEventIds) {
        field.Name = "trackedSideQuestEventIds";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // Keys and values are both strings, written as alternating pairs after the header.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, TrackedSideQuestEventIds.Count));
          foreach (string _iter33 in TrackedSideQuestEventIds.Keys)
          {
            oprot.WriteString(_iter33);
            oprot.WriteString(TrackedSideQuestEventIds[_iter33]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockedAchievementIds != null && __isset.unlockedAchievementIds) {
        field.Name = "unlockedAchievementIds";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, UnlockedAchievementIds.Count));
          foreach (string _iter34 in UnlockedAchievementIds)
          {
            oprot.WriteString(_iter34);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DailyBountiesProgression != null && __isset.dailyBountiesProgression) {
        field.Name = "dailyBountiesProgression";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own begin, fields and Stop marker inside this field.
        DailyBountiesProgression.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only the fields whose flags are set, and reference fields only when they are non-null.
    /// __first stops a comma from appearing before the first entry.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PlayerProgressionItem(");
      bool __first = true;
      // Unlike Write, the integer fields here are shown only when their flags are set.
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.reputation) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reputation: ");
        __sb.Append(Reputation);
      }
      if (__isset.currentRegion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentRegion: ");
        __sb.Append(CurrentRegion);
      }
      if (QuestProgression != null && __isset.questProgression) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestProgression: ");
        // StringBuilder.Append(object) uses the collection's ToString, which for Dictionary and
        // List gives the type name rather than the elements.
        __sb.Append(QuestProgression);
      }
      if (UnlockedCharacterNames != null && __isset.unlockedCharacterNames) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedCharacterNames: ");
        __sb.Append(UnlockedCharacterNames);
      }
      if (LastUnlockedCharacterNames != null && __isset.lastUnlockedCharacterNames) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastUnlockedCharacterNames: ");
        __sb.Append(LastUnlockedCharacterNames);
      }
      if (UnlockedRegionsToShow != null && __isset.unlockedRegionsToShow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedRegionsToShow: ");
        __sb.Append(UnlockedRegionsToShow);
      }
      if (TutorialsCompleted != null && __isset.tutorialsCompleted) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TutorialsCompleted: ");
        __sb.Append(TutorialsCompleted);
      }
      if (TrackedEventIds != null && __isset.trackedEventIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackedEventIds: ");
        __sb.Append(TrackedEventIds);
      }
      if (TrackedSideQuestEventIds != null && __isset.trackedSideQuestEventIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackedSideQuestEventIds: ");
        __sb.Append(TrackedSideQuestEventIds);
      }
      if (UnlockedAchievementIds != null && __isset.unlockedAchievementIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedAchievementIds: ");
        __sb.Append(UnlockedAchievementIds);
      }
      if (DailyBountiesProgression != null && __isset.dailyBountiesProgression) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountiesProgression: ");
        __sb.Append(DailyBountiesProgression);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
