/*
 * Carries a string id, a StatsType enum value and a string key, and reads or writes them as a
 * Thrift struct with field IDs 1, 2 and 3. Read loops over field headers until the stop marker. It
 * routes each known ID through its property setter so the Isset flag is raised, and skips anything
 * with an unknown ID or a mismatched type. Write sends the two strings only when they are non-null
 * and flagged, while the enum is sent every time. ToString lists only flagged fields.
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
  public partial class StatsTypeInfo : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private StatsType _statsType;
    private string _upgradeDescLocKey;

    /// <summary>
    /// Flags maintained by the setters. A field counts as present only after its property has been
    /// assigned, either directly or by Read.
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

    public StatsType StatsType
    {
      get
      {
        return _statsType;
      }
      set
      {
        __isset.statsType = true;
        this._statsType = value;
      }
    }

    public string UpgradeDescLocKey
    {
      get
      {
        return _upgradeDescLocKey;
      }
      set
      {
        __isset.upgradeDescLocKey = true;
        this._upgradeDescLocKey = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool statsType;
      public bool upgradeDescLocKey;
    }

    public StatsTypeInfo() {
    }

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
              // The cast accepts any 32-bit value, including ones outside the named StatsType
              // members.
              StatsType = (StatsType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              // A field 3 encoded as something other than a string falls to the skip branch and
              // leaves UpgradeDescLocKey unchanged.
              UpgradeDescLocKey = iprot.ReadString();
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
      TStruct struc = new TStruct("StatsTypeInfo");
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
      // Field 2 is written with no set or null check, so even a never-assigned StatsType goes out
      // as 0.
      field.Name = "statsType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)StatsType);
      oprot.WriteFieldEnd();
      if (UpgradeDescLocKey != null && __isset.upgradeDescLocKey) {
        field.Name = "upgradeDescLocKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UpgradeDescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StatsTypeInfo(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // The enum line depends on the flag alone because a value type cannot be null. The string
      // lines also test for null.
      if (__isset.statsType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsType: ");
        __sb.Append(StatsType);
      }
      if (UpgradeDescLocKey != null && __isset.upgradeDescLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeDescLocKey: ");
        __sb.Append(UpgradeDescLocKey);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
