/*
 * Carries one boolean answer as a Thrift struct: Read fills it from a protocol stream, Write sends
 * it back, and ToString renders it for logs. The property setter is the only way to change the
 * value, and it also marks the field as present in __isset, which ToString checks but Write does
 * not.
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
  public partial class ServiceResponseExists : TAbstractBase, TBase
  {
    private bool _exists;

    /// <summary>
    /// Presence flags; a field counts as set only after its setter has run, which Read does when
    /// field 1 arrives as a bool.
    /// </summary>
    public Isset __isset;

    public bool Exists
    {
      get
      {
        return _exists;
      }
      set
      {
        __isset.exists = true;
        this._exists = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool exists;
    }

    public ServiceResponseExists() {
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
            if (field.Type == TType.Bool) {
              Exists = iprot.ReadBool();
            } else { 
              // A field 1 of any other type is consumed and dropped, leaving Exists and its flag
              // as they were.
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
      TStruct struc = new TStruct("ServiceResponseExists");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "exists";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Written whether or not it was set, so an unset instance goes out as false.
      oprot.WriteBool(Exists);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseExists(");
      bool __first = true;
      if (__isset.exists) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Exists: ");
        __sb.Append(Exists);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
