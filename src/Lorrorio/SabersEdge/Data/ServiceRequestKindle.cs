/*
 * Holds a single optional string, Token, and converts it to and from a Thrift struct with one
 * field whose ID is 1. The Token setter records presence in __isset, and Read fills the value
 * through that setter. Write and ToString emit the field only when it is both flagged and
 * non-null. Read skips unknown IDs and type mismatches, so it still consumes the whole struct from
 * the stream.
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
  public partial class ServiceRequestKindle : TAbstractBase, TBase
  {
    private string _token;

    /// <summary>
    /// Presence flags: a field counts as set once its setter runs, even when the value assigned is
    /// null, so Write checks both the flag and null.
    /// </summary>
    public Isset __isset;

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool token;
    }

    public ServiceRequestKindle() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop marker ends the field list; without this break the loop would keep reading past
        // the end of the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestKindle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestKindle(");
      bool __first = true;
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
