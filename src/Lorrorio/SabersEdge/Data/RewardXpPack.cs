/*
 * Holds a reward of XpPackId with a Quantity, serialized through a Thrift protocol as field 1
 * (string) and field 2 (i32). Setters raise matching flags in __isset, which Write and ToString
 * check to decide what to emit.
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
  public partial class RewardXpPack : TAbstractBase, TBase
  {
    private XpPack _xpPack;

    public XpPack XpPack
    {
      // Resolves XpPackId through PartialHelper on the first read and caches only a non-null
      // result; the cache is not cleared when XpPackId changes.
      get { return _xpPack ?? (_xpPack = PartialHelper.GetComponent<XpPack>(XpPackId)); }
    }

    private string _xpPackId;
    private int _quantity;

    public Isset __isset;

    public string XpPackId
    {
      get
      {
        return _xpPackId;
      }
      set
      {
        __isset.xpPackId = true;
        this._xpPackId = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool xpPackId;
      public bool quantity;
    }

    public RewardXpPack() {
    }

    /// <summary>
    /// Unknown field ids, or known ids with an unexpected wire type, are skipped so the stream
    /// stays positioned at the next field.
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
              XpPackId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("RewardXpPack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The id is written only when it is non-null and flagged; a null id assigned through the
      // setter is flagged but still omitted.
      if (XpPackId != null && __isset.xpPackId) {
        field.Name = "xpPackId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(XpPackId);
        oprot.WriteFieldEnd();
      }
      // Quantity is written unconditionally, so a reader always receives field 2, as 0 when it was
      // never set.
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardXpPack(");
      bool __first = true;
      if (XpPackId != null && __isset.xpPackId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPackId: ");
        __sb.Append(XpPackId);
      }
      // Unlike Write, ToString shows Quantity only when its flag is set.
      if (__isset.quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
