/*
 * Carries one boolean flag, Enabled, over a Thrift protocol: Read takes it from field 1, Write
 * always sends it, and ToString shows it only when its setter has run. Because Write does not
 * check __isset, an instance whose flag was never assigned goes out as false, which a reader
 * cannot tell apart from an explicit false.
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
  public partial class ServiceResponseKillSwitch : TAbstractBase, TBase
  {
    private bool _enabled;

    /// <summary>
    /// Only the Enabled setter raises this flag, so reading a stream without field 1 leaves both
    /// value and flag as they were.
    /// </summary>
    public Isset __isset;

    public bool Enabled
    {
      get
      {
        return _enabled;
      }
      set
      {
        __isset.enabled = true;
        this._enabled = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool enabled;
    }

    public ServiceResponseKillSwitch() {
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
              Enabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Any other id, like a field 1 of another type above, is skipped without touching
            // Enabled.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseKillSwitch");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "enabled";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Enabled);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseKillSwitch(");
      bool __first = true;
      if (__isset.enabled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Enabled: ");
        __sb.Append(Enabled);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
