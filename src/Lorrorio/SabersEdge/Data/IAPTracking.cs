/*
 * Records an in-app purchase id with a validated flag, carried over Thrift as field 1 (string) and
 * field 2 (bool). Setters flag each field, Read assigns through them, and Write and ToString
 * consult the flags.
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
  public partial class IAPTracking : TAbstractBase, TBase
  {
    private string _iapId;
    private bool _validated;

    public Isset __isset;

    public string IapId
    {
      get
      {
        return _iapId;
      }
      set
      {
        __isset.iapId = true;
        this._iapId = value;
      }
    }

    public bool Validated
    {
      get
      {
        return _validated;
      }
      set
      {
        __isset.validated = true;
        this._validated = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool iapId;
      public bool validated;
    }

    public IAPTracking() {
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
              IapId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 is taken only with a Bool wire type. Anything else is skipped, and Validated
            // keeps its previous value.
            if (field.Type == TType.Bool) {
              Validated = iprot.ReadBool();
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
      TStruct struc = new TStruct("IAPTracking");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (IapId != null && __isset.iapId) {
        field.Name = "iapId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IapId);
        oprot.WriteFieldEnd();
      }
      // Validated is written regardless of its flag, so an object never given a value sends false.
      field.Name = "validated";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Validated);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("IAPTracking(");
      bool __first = true;
      if (IapId != null && __isset.iapId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapId: ");
        __sb.Append(IapId);
      }
      // With IapId = "p" and Validated = true set, the result is "IAPTracking(IapId: p, Validated:
      // True)".
      if (__isset.validated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Validated: ");
        __sb.Append(Validated);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
