/*
 * Carries an item identifier and a receipt string as Thrift fields 1 and 2, reading and writing
 * them through TProtocol. Setters flag presence in __isset, and Read routes decoded values through
 * those setters. Write and ToString emit only flagged, non-null fields, in ID order. Field IDs,
 * not names, link the wire form to the properties.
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
  public partial class ServiceRequestStoreAppleIAP : TAbstractBase, TBase
  {
    private string _item_id;
    private string _iap_receipt;

    public Isset __isset;

    public string Item_id
    {
      get
      {
        return _item_id;
      }
      set
      {
        __isset.item_id = true;
        this._item_id = value;
      }
    }

    /// <summary>
    /// Assigning null still marks the field as set, but Write then leaves it out because it also
    /// requires a non-null value.
    /// </summary>
    public string Iap_receipt
    {
      get
      {
        return _iap_receipt;
      }
      set
      {
        __isset.iap_receipt = true;
        this._iap_receipt = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool item_id;
      public bool iap_receipt;
    }

    public ServiceRequestStoreAppleIAP() {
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
            // The type check handles a peer sending ID 1 with another type: such a value is
            // skipped rather than read, and Item_id keeps whatever it held before.
            if (field.Type == TType.String) {
              Item_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Iap_receipt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, which keeps the stream positioned at the next field
          // header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestStoreAppleIAP");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Item_id != null && __isset.item_id) {
        field.Name = "item_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Item_id);
        oprot.WriteFieldEnd();
      }
      // With only Iap_receipt set, the output holds just field 2 followed by Stop, and a reader
      // sees field 1 as absent.
      if (Iap_receipt != null && __isset.iap_receipt) {
        field.Name = "iap_receipt";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Iap_receipt);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreAppleIAP(");
      bool __first = true;
      if (Item_id != null && __isset.item_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Item_id: ");
        __sb.Append(Item_id);
      }
      if (Iap_receipt != null && __isset.iap_receipt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Iap_receipt: ");
        __sb.Append(Iap_receipt);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
