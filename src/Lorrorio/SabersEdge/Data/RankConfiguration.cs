/*
 * Describes one rank as a Thrift record: its number, a localization id, a maximum energy value, a
 * reward id, and caps on character and encounter level. The setters flag each field in __isset,
 * and Read fills the fields by id through those setters. Write emits the four integers
 * unconditionally but the three strings only when they are flagged and non-null. The Localization
 * and Reward getters turn their ids into components through PartialHelper on first access and keep
 * a non-null result in the private fields declared first.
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
  public partial class RankConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Lazily filled caches for the getters below; they are not reset when LocalizationId or
    /// RewardId is reassigned.
    /// </summary>
    private LocalizationInfo _localization;
    private Reward _reward;

    public LocalizationInfo Localization
    {
      // Only a non-null lookup is kept; while the helper returns null, each access repeats the
      // lookup.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    /// <summary>
    /// What reaching the rank grants (null for none).
    /// </summary>
    public Reward Reward
    {
      // Same caching as Localization; for a rank with no reward, the lookup runs again on every
      // access.
      get { return _reward ?? (_reward = PartialHelper.GetComponent<Reward>(RewardId)); }
    }

    private string _id;
    private int _rank;
    private string _localizationId;
    private int _maxEnergyValue;
    private string _rewardId;
    private int _characterLevelCap;
    private int _encounterLevelCap;

    /// <summary>
    /// __isset tracks which fields were assigned; for the integer fields, only ToString consults
    /// it.
    /// </summary>
    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public int MaxEnergyValue
    {
      get
      {
        return _maxEnergyValue;
      }
      set
      {
        __isset.maxEnergyValue = true;
        this._maxEnergyValue = value;
      }
    }

    public string RewardId
    {
      get
      {
        return _rewardId;
      }
      set
      {
        __isset.rewardId = true;
        this._rewardId = value;
      }
    }

    public int CharacterLevelCap
    {
      get
      {
        return _characterLevelCap;
      }
      set
      {
        __isset.characterLevelCap = true;
        this._characterLevelCap = value;
      }
    }

    public int EncounterLevelCap
    {
      get
      {
        return _encounterLevelCap;
      }
      set
      {
        __isset.encounterLevelCap = true;
        this._encounterLevelCap = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool rank;
      public bool localizationId;
      public bool maxEnergyValue;
      public bool rewardId;
      public bool characterLevelCap;
      public bool encounterLevelCap;
    }

    public RankConfiguration() {
    }

    /// <summary>
    /// Fields are matched by id 1 to 7 and by expected wire type; a mismatch or an unknown id is
    /// skipped, and fields missing from the input keep their previous values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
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
              // Rank and the other integer fields are stored as read, with no check on range or
              // sign.
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MaxEnergyValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              CharacterLevelCap = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              EncounterLevelCap = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd closes every field, including skipped ones, before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in ascending id order through one reused TField; integer fields 2, 4, 6 and 7
    /// are always written, even at their default of 0, while string fields 1, 3 and 5 are left out
    /// when null or unflagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RankConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      field.Name = "rank";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rank);
      oprot.WriteFieldEnd();
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      field.Name = "maxEnergyValue";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxEnergyValue);
      oprot.WriteFieldEnd();
      // A rank without a reward omits field 5, so Read on a fresh instance leaves RewardId null
      // and its flag false.
      if (RewardId != null && __isset.rewardId) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      field.Name = "characterLevelCap";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CharacterLevelCap);
      oprot.WriteFieldEnd();
      field.Name = "encounterLevelCap";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EncounterLevelCap);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists flagged fields in id order; for example, a rank with only Rank = 2 and MaxEnergyValue
    /// = 50 set prints RankConfiguration(Rank: 2, MaxEnergyValue: 50).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RankConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      // Integer fields are shown on their flag alone, while string fields also need a non-null
      // value.
      if (__isset.maxEnergyValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxEnergyValue: ");
        __sb.Append(MaxEnergyValue);
      }
      if (RewardId != null && __isset.rewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (__isset.characterLevelCap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterLevelCap: ");
        __sb.Append(CharacterLevelCap);
      }
      if (__isset.encounterLevelCap) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterLevelCap: ");
        __sb.Append(EncounterLevelCap);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
