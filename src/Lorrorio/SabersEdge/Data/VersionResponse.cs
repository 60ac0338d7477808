/*
 * Carries a single flag, Mandatory_update, through Thrift as field 1 of type bool. Read sets it
 * through the property, which raises the __isset flag. Write always sends it, so an instance that
 * was never assigned sends false.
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
  public partial class VersionResponse : TAbstractBase, TBase
  {
    private bool _mandatory_update;

    public Isset __isset;

    public bool Mandatory_update
    {
      get
      {
        return _mandatory_update;
      }
      set
      {
        __isset.mandatory_update = true;
        this._mandatory_update = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool mandatory_update;
    }

    public VersionResponse() {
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
        // Only field 1 with type bool is taken and anything else is skipped. A response lacking
        // the field leaves the flag false and unset.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              Mandatory_update = iprot.ReadBool();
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
      TStruct struc = new TStruct("VersionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // There is no __isset check here. An unset value and an explicit false look identical on the
      // wire, and a reader marks the value as set either way.
      field.Name = "mandatory_update";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Mandatory_update);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("VersionResponse(");
      bool __first = true;
      // ToString, by contrast, prints the value only when it was assigned, so an unset instance
      // shows as "VersionResponse()".
      if (__isset.mandatory_update) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mandatory_update: ");
        __sb.Append(Mandatory_update);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
