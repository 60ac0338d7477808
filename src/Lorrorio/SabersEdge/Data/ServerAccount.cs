/*
 * Carries an account record through a Thrift protocol as fields 1 to 5: an identifier, a numeric
 * account id, a token, a type string and a new-account flag. Read fills properties from whichever
 * known fields arrive with the right wire type, and each setter records the assignment in __isset.
 * Write emits the three strings only when they are non-null and flagged. It always emits
 * Account_id and Is_new, so those two reach a reader as 0 and false when never set.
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
  public partial class ServerAccount : TAbstractBase, TBase
  {
    private string _identifier;
    private int _account_id;
    private string _token;
    private string _type;
    private bool _is_new;

    /// <summary>
    /// Each flag becomes true on the first assignment, including an assignment of null to a string,
    /// and this class never resets it.
    /// </summary>
    public Isset __isset;

    public string Identifier
    {
      get
      {
        return _identifier;
      }
      set
      {
        __isset.identifier = true;
        this._identifier = value;
      }
    }

    public int Account_id
    {
      get
      {
        return _account_id;
      }
      set
      {
        __isset.account_id = true;
        this._account_id = value;
      }
    }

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

    public string Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public bool Is_new
    {
      get
      {
        return _is_new;
      }
      set
      {
        __isset.is_new = true;
        this._is_new = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool identifier;
      public bool account_id;
      public bool token;
      public bool type;
      public bool is_new;
    }

    public ServerAccount() {
    }

    /// <summary>
    /// Existing values are not cleared before reading, so properties missing from the input keep
    /// whatever they held.
    /// </summary>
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
              Identifier = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Account_id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Field 5 must arrive as Bool; any other wire type is skipped, and Is_new keeps its
            // previous value and flag.
            if (field.Type == TType.Bool) {
              Is_new = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServerAccount");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Identifier != null && __isset.identifier) {
        field.Name = "identifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Identifier);
        oprot.WriteFieldEnd();
      }
      // No presence check: account_id is written on every call.
      field.Name = "account_id";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Account_id);
      oprot.WriteFieldEnd();
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Type != null && __isset.type) {
        field.Name = "type";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      // Like account_id, is_new is written regardless of its flag; it comes after the optional
      // token and type fields, keeping the ids in ascending order 1 to 5.
      field.Name = "is_new";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Is_new);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only flagged fields, and a string must also be non-null; __first inserts commas only
    /// between entries. An instance with only Account_id = 7 and Is_new = true prints
    /// ServerAccount(Account_id: 7, Is_new: True).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServerAccount(");
      bool __first = true;
      if (Identifier != null && __isset.identifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Identifier: ");
        __sb.Append(Identifier);
      }
      // Flag-gated, unlike Write, so an unset id is left out of the text.
      if (__isset.account_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Account_id: ");
        __sb.Append(Account_id);
      }
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (Type != null && __isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.is_new) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Is_new: ");
        __sb.Append(Is_new);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
