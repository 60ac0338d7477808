/*
 * Holds a friend entry, a 64-bit id with a full name and a portrait address, and maps it to Thrift
 * fields 1 to 3. Read sets each property through its setter, raising its __isset flag. Write and
 * ToString treat the two strings alike but handle the numeric id differently, as noted at those
 * spots.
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
  public partial class Friend : TAbstractBase, TBase
  {
    /// <summary>
    /// A long defaults to 0 and cannot be null, so whether it was given is known only from
    /// __isset.id.
    /// </summary>
    private long _id;
    private string _fullName;
    private string _portraitUrl;

    public Isset __isset;

    public long Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public string FullName
    {
      get
      {
        return _fullName;
      }
      set
      {
        __isset.fullName = true;
        this._fullName = value;
      }
    }

    public string PortraitUrl
    {
      get
      {
        return _portraitUrl;
      }
      set
      {
        __isset.portraitUrl = true;
        this._portraitUrl = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool fullName;
      public bool portraitUrl;
    }

    public Friend() {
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
            // Field 1 must arrive as I64; an I32 or any other type there is skipped and Id stays
            // unset.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              FullName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PortraitUrl = iprot.ReadString();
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
      TStruct struc = new TStruct("Friend");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Unlike the strings, Id is written with no flag check, so a Friend whose Id was never set
      // still sends id 0, and a reader of that data sees it as set.
      field.Name = "id";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Id);
      oprot.WriteFieldEnd();
      // Strings go out only when non-null and flagged.
      if (FullName != null && __isset.fullName) {
        field.Name = "fullName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FullName);
        oprot.WriteFieldEnd();
      }
      if (PortraitUrl != null && __isset.portraitUrl) {
        field.Name = "portraitUrl";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PortraitUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Friend(");
      bool __first = true;
      // ToString tests only the flag, so the unset id that Write sends as 0 is left out of this
      // text.
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (FullName != null && __isset.fullName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FullName: ");
        __sb.Append(FullName);
      }
      if (PortraitUrl != null && __isset.portraitUrl) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PortraitUrl: ");
        __sb.Append(PortraitUrl);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
