/*
 * Defines one daily bounty: an id, name and description localization keys, a count, the ids of its
 * bounty type and reward, and a ShowMe value. It carries these over a Thrift protocol.
 * DailyBountiesData holds a list of these and reads or writes each one inside its list field. The
 * DailyBountyType and Reward properties resolve their ids through PartialHelper.GetComponent on
 * first use and keep any non-null result. Strings are sent only when non-null and flagged by their
 * setters, while Count and ShowMe are always written.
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
  public partial class DailyBountyData : TAbstractBase, TBase
  {
    /// <summary>
    /// Lookup caches, filled only by non-null results. They are never cleared, not even when Read
    /// assigns new ids.
    /// </summary>
    private IDailyBountyTypeData _dailyBountyType;
    private Reward _reward;

    /// <summary>
    /// The kind of bounty, which counts the progress; null when no such type is loaded.
    /// </summary>
    public IDailyBountyTypeData DailyBountyType
    {
      // The lookup asks for the interface IDailyBountyTypeData rather than a concrete class. While
      // it gives null, it runs again on each access.
      get { return _dailyBountyType ?? (_dailyBountyType = PartialHelper.GetComponent<IDailyBountyTypeData>(DailyBountyTypeId)); }
    }

    public Reward Reward
    {
      // The same cached lookup, for the reward by RewardId. Changing RewardId later does not
      // replace a reward already found.
      get { return _reward ?? (_reward = PartialHelper.GetComponent<Reward>(RewardId)); }
    }

    private string _id;
    private string _nameLocKey;
    private string _descLocKey;
    private int _count;
    private string _dailyBountyTypeId;
    private string _rewardId;
    private DailyBountyShowMe _showMe;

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

    public string NameLocKey
    {
      get
      {
        return _nameLocKey;
      }
      set
      {
        __isset.nameLocKey = true;
        this._nameLocKey = value;
      }
    }

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public int Count
    {
      get
      {
        return _count;
      }
      set
      {
        __isset.count = true;
        this._count = value;
      }
    }

    public string DailyBountyTypeId
    {
      get
      {
        return _dailyBountyTypeId;
      }
      set
      {
        __isset.dailyBountyTypeId = true;
        this._dailyBountyTypeId = value;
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

    public DailyBountyShowMe ShowMe
    {
      get
      {
        return _showMe;
      }
      set
      {
        __isset.showMe = true;
        this._showMe = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool nameLocKey;
      public bool descLocKey;
      public bool count;
      public bool dailyBountyTypeId;
      public bool rewardId;
      public bool showMe;
    }

    public DailyBountyData() {
    }

    /// <summary>
    /// Fields 1 to 7 are matched by id and wire type. A mismatch or an unknown id is skipped, so
    /// later fields still read. When DailyBountiesData reads its list this runs nested, and it
    /// returns after consuming this struct's own Stop marker.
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
            if (field.Type == TType.String) {
              NameLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              DailyBountyTypeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              RewardId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              // ShowMe arrives as I32 and is cast to DailyBountyShowMe as it stands.
              ShowMe = (DailyBountyShowMe)iprot.ReadI32();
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
    /// Writes in id order, and only the string fields are gated on null and flag.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DailyBountyData");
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
      if (NameLocKey != null && __isset.nameLocKey) {
        field.Name = "nameLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLocKey);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null && __isset.descLocKey) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      // Count has no presence check. An unset count goes out as 0 and reads back as set.
      field.Name = "count";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
      if (DailyBountyTypeId != null && __isset.dailyBountyTypeId) {
        field.Name = "dailyBountyTypeId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DailyBountyTypeId);
        oprot.WriteFieldEnd();
      }
      if (RewardId != null && __isset.rewardId) {
        field.Name = "rewardId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RewardId);
        oprot.WriteFieldEnd();
      }
      // ShowMe is likewise always written, as its int value.
      field.Name = "showMe";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ShowMe);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Count and ShowMe appear only when flagged, even though Write always sends them.
    /// Append(object) prints ShowMe by its enum name.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DailyBountyData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (NameLocKey != null && __isset.nameLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NameLocKey: ");
        __sb.Append(NameLocKey);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (__isset.count) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      if (DailyBountyTypeId != null && __isset.dailyBountyTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DailyBountyTypeId: ");
        __sb.Append(DailyBountyTypeId);
      }
      if (RewardId != null && __isset.rewardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardId: ");
        __sb.Append(RewardId);
      }
      if (__isset.showMe) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShowMe: ");
        __sb.Append(ShowMe);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
