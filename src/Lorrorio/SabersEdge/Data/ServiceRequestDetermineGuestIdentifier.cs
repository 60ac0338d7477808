/*
 * Request payload with one optional string, Device_identifier, carried as Thrift field 1. The
 * setter sets __isset.device_identifier on every assignment. Read uses the setter when field 1
 * arrives as a string and skips all other fields. Write and ToString include the identifier only
 * when it is flagged and non-null, so an unassigned or null identifier leaves the encoded struct
 * empty apart from the Stop marker.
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
  public partial class ServiceRequestDetermineGuestIdentifier : TAbstractBase, TBase
  {
    private string _device_identifier;

    public Isset __isset;

    public string Device_identifier
    {
      get
      {
        return _device_identifier;
      }
      set
      {
        // A null assignment sets the flag too, which is why every reader of the flag also checks
        // for null.
        __isset.device_identifier = true;
        this._device_identifier = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool device_identifier;
    }

    public ServiceRequestDetermineGuestIdentifier() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop relies on the peer ending the struct with Stop. A mismatched type for field 1
        // is skipped rather than treated as an error, leaving Device_identifier null on a fresh
        // object.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Device_identifier = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestDetermineGuestIdentifier");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions must hold; a flagged null or an unflagged value is not written.
      if (Device_identifier != null && __isset.device_identifier) {
        field.Name = "device_identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Device_identifier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestDetermineGuestIdentifier(");
      bool __first = true;
      // Device_identifier "d" produces "ServiceRequestDetermineGuestIdentifier(Device_identifier:
      // d)".
      if (Device_identifier != null && __isset.device_identifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Device_identifier: ");
        __sb.Append(Device_identifier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
