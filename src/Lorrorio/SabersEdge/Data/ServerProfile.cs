/*
 * Holds one optional string, Properties, and moves it to and from a Thrift protocol as field 1 of
 * a struct. The setter marks __isset when a value is assigned. Write sends the field only when
 * that flag is set and the value is non-null. Read fills the value back through the same setter,
 * so after a round trip the reader has both the value and the flag. ToString uses the same test as
 * Write.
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
  public partial class ServerProfile : TAbstractBase, TBase
  {
    private string _properties;

    /// <summary>
    /// Per-field assigned flags. They are public, so clearing properties here makes Write and
    /// ToString omit the field while the stored string stays in place.
    /// </summary>
    public Isset __isset;

    public string Properties
    {
      get
      {
        return _properties;
      }
      set
      {
        // The flag is set even when value is null, which is why Write and ToString also test for
        // null.
        __isset.properties = true;
        this._properties = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool properties;
    }

    public ServerProfile() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads field headers until the Stop marker. Field 1 is kept only when it arrives as a
      // string; any other ID or type is skipped, so extra fields from a peer do not stop decoding.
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
              Properties = iprot.ReadString();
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
      TStruct struc = new TStruct("ServerProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the field is left out, a freshly built reader keeps Properties null and its flag
      // false.
      if (Properties != null && __isset.properties) {
        field.Name = "properties";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Properties);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerProfile(");
      bool __first = true;
      // With Properties "x" this gives "ServerProfile(Properties: x)"; when unset or null it gives
      // "ServerProfile()".
      if (Properties != null && __isset.properties) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Properties: ");
        __sb.Append(Properties);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
