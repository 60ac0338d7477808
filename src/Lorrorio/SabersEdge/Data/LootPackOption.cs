/*
 * Holds one loot pack option and converts it to and from a Thrift protocol stream. An option has
 * an id, a nested Currency cost, and ids of a reward and a localization entry. Reward and
 * LocalizationInfo are resolved from those ids on first access through PartialHelper and cached in
 * fields that are not serialized. Setters mark __isset flags and Read assigns through them. Write
 * and ToString emit only fields that are flagged and non-null, so an option with nothing set
 * writes just the Stop marker.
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
  public partial class LootPackOption : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Lookup caches for the two resolved components; they are not serialized and Read does not
    /// clear them.
    /// </summary>
    private Reward _reward;
    private LocalizationInfo _localizationInfo;

    public Reward Reward
    {
      // Resolved from RewardId on first access. A null result is not cached and is retried on the
      // next access. A reward already cached stays even if RewardId is later changed.
      get { return _reward ?? (_reward = PartialHelper.GetComponent<Reward>(RewardId)); }
    }

    public LocalizationInfo LocalizationInfo
    {
      get { return _localizationInfo ?? (_localizationInfo = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    private string _id;
    private Currency _cost;
    private string _rewardId;
    private string _localizationId;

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

    public Currency Cost
    {
      get
      {
        return _cost;
      }
      set
      {
        __isset.cost = true;
        this._cost = value;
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


    [Serializable]
    public struct Isset {
      public bool id;
      public bool cost;
      public bool rewardId;
      public bool localizationId;
    }

    public LootPackOption() {
    }

    /// <summary>
    /// Reads until the Stop marker, dispatching on field ID. A mismatched wire type or an unknown
    /// ID is skipped and leaves the property and its flag unchanged.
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
            if (field.Type == TType.Struct) {
              // A new Currency reads its own nested struct from the same stream, and reading
              // continues after it. Any earlier Cost object is replaced, not updated.
              Cost = new Currency();
              Cost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LootPackOption");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, with its Name, Type and ID overwritten each time.
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Cost != null && __isset.cost) {
        field.Name = "cost";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The nested Currency writes its own struct begin, fields and Stop inside this field's
        // begin and end.
        Cost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null && __isset.rewardId) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists flagged, non-null fields in ID order; Cost is shown through Currency's own ToString.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LootPackOption(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Cost != null && __isset.cost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cost: ");
        __sb.Append(Cost);
      }
      if (RewardId != null && __isset.rewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
