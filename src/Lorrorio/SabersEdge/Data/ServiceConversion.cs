/*
 * Carries a single int, Value, as field 1 of type I32. The setter marks __isset.value, and Read
 * assigns through it only when field 1 arrives as I32, skipping everything else. Unlike the
 * string-only structs, Write sends Value whether or not it was assigned. An untouched object
 * therefore goes out as 0, and the reader then sees the flag as set.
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
  public partial class ServiceConversion : TAbstractBase, TBase
  {
    private int _value;

    public Isset __isset;

    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        // Any assignment, including 0, marks the value as present for ToString.
        __isset.value = true;
        this._value = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool value;
    }

    public ServiceConversion() {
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
            // If field 1 arrives with another type, it is skipped and Value and its flag stay
            // unchanged.
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceConversion");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // There is no isset check, so an unassigned Value is written as its default, 0.
      field.Name = "value";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Value);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceConversion(");
      bool __first = true;
      // Only the flag is tested because an int cannot be null; Value 5 prints
      // "ServiceConversion(Value: 5)".
      if (__isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
