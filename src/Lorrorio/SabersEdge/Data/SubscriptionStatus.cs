/*
 * Holds two 32-bit counters, DayIndex and DayCount, and serializes them with Thrift. Both are
 * written on every Write whether or not their isset flags are up. ToString shows only the flagged
 * ones.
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
  public partial class SubscriptionStatus : TAbstractBase, TBase
  {
    private int _dayIndex;
    private int _dayCount;

    public Isset __isset;

    public int DayIndex
    {
      get
      {
        return _dayIndex;
      }
      set
      {
        __isset.dayIndex = true;
        this._dayIndex = value;
      }
    }

    public int DayCount
    {
      get
      {
        return _dayCount;
      }
      set
      {
        __isset.dayCount = true;
        this._dayCount = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool dayIndex;
      public bool dayCount;
    }

    public SubscriptionStatus() {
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
            // A field whose wire type is not I32 is skipped, and the property and its flag stay
            // unchanged.
            if (field.Type == TType.I32) {
              DayIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              DayCount = iprot.ReadI32();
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
      TStruct struc = new TStruct("SubscriptionStatus");
      oprot.WriteStructBegin(struc);
      // There is no isset check here, so an unset field goes out as 0. Example: after only
      // DayIndex = 3, Write sends dayIndex 3 and dayCount 0, and a reader's Read then flags both.
      TField field = new TField();
      field.Name = "dayIndex";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DayIndex);
      oprot.WriteFieldEnd();
      field.Name = "dayCount";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DayCount);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SubscriptionStatus(");
      // __first keeps a separator off the first printed field.
      bool __first = true;
      // Value fields need only the flag, not a null check. With only DayIndex = 3 set, this yields
      // "SubscriptionStatus(DayIndex: 3)".
      if (__isset.dayIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DayIndex: ");
        __sb.Append(DayIndex);
      }
      if (__isset.dayCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DayCount: ");
        __sb.Append(DayCount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
