/*
 * Holds three gameplay settings (an id, an energy regeneration rate in seconds and a cap on buffs
 * active at once) and moves them to and from a Thrift protocol. Every property setter also raises
 * the matching flag in __isset, and Read assigns through those setters, so after Read the flags
 * show which fields the stream carried. Write and ToString then check the flags: the id is written
 * only when set and non-null, and ToString leaves out any integer whose flag is still false.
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
  public partial class GameplayConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _energyRegenerationRateInSeconds;
    private int _maxBuffsAtSameTime;

    /// <summary>
    /// This is a public, mutable struct field rather than a property, so callers can clear a flag
    /// directly. For example, setting __isset.id to false keeps Id out of both Write and ToString.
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

    public int EnergyRegenerationRateInSeconds
    {
      get
      {
        return _energyRegenerationRateInSeconds;
      }
      set
      {
        __isset.energyRegenerationRateInSeconds = true;
        this._energyRegenerationRateInSeconds = value;
      }
    }

    public int MaxBuffsAtSameTime
    {
      get
      {
        return _maxBuffsAtSameTime;
      }
      set
      {
        __isset.maxBuffsAtSameTime = true;
        this._maxBuffsAtSameTime = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool energyRegenerationRateInSeconds;
      public bool maxBuffsAtSameTime;
    }

    public GameplayConfiguration() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order and may repeat. The loop ends only at the Stop marker, and
      // a repeated ID simply overwrites the earlier value.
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
              // A known ID with an unexpected wire type is skipped rather than read, so the
              // property and its flag keep whatever they held before.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              EnergyRegenerationRateInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MaxBuffsAtSameTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so this reader accepts streams that carry fields it does
            // not know.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameplayConfiguration");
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
      // Both integers are written whether or not they were set. An unassigned one goes out as 0,
      // and a reader will then mark it as set.
      field.Name = "energyRegenerationRateInSeconds";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRegenerationRateInSeconds);
      oprot.WriteFieldEnd();
      field.Name = "maxBuffsAtSameTime";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxBuffsAtSameTime);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameplayConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.energyRegenerationRateInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyRegenerationRateInSeconds: ");
        __sb.Append(EnergyRegenerationRateInSeconds);
      }
      if (__isset.maxBuffsAtSameTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxBuffsAtSameTime: ");
        __sb.Append(MaxBuffsAtSameTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
