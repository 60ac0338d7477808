/*
 * Wraps a single date string from the server in a Thrift struct. Read stores field 1 when it
 * arrives as a string, Write sends it only if it is non-null and flagged, and ToString applies the
 * same test. An instance with no date therefore serializes as an empty struct, just the stop
 * marker, and prints as "ServiceResponseServerTimeISO()".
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
  public partial class ServiceResponseServerTimeISO : TAbstractBase, TBase
  {
    private string _dateISO;

    public Isset __isset;

    public string DateISO
    {
      get
      {
        return _dateISO;
      }
      set
      {
        // The flag rises even for a null value; Write's null check is what keeps a null from being
        // sent.
        __isset.dateISO = true;
        this._dateISO = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool dateISO;
    }

    public ServiceResponseServerTimeISO() {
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
              DateISO = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field, read or skipped, before the loop looks for the next one.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseServerTimeISO");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DateISO != null && __isset.dateISO) {
        field.Name = "dateISO";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DateISO);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseServerTimeISO(");
      bool __first = true;
      if (DateISO != null && __isset.dateISO) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DateISO: ");
        __sb.Append(DateISO);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
