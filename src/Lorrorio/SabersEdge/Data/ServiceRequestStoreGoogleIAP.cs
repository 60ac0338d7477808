/*
 * Carries three optional strings, Item_id, Data and Signature, as Thrift fields 1, 2 and 3.
 * Setters flag each field in __isset, and Read decodes by ID and assigns through those setters.
 * Write and ToString emit only fields that are flagged and non-null, always in ID order 1, 2, 3,
 * whatever order they were set in. A field sent with the wrong type or an unknown ID is skipped,
 * so Read consumes the whole struct either way.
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
  public partial class ServiceRequestStoreGoogleIAP : TAbstractBase, TBase
  {
    private string _item_id;
    private string _data;
    private string _signature;

    /// <summary>
    /// There is one flag per field, all false on a new instance; the property setters set them, and
    /// nothing here ever clears them.
    /// </summary>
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

    public string Data
    {
      get
      {
        return _data;
      }
      set
      {
        __isset.data = true;
        this._data = value;
      }
    }

    public string Signature
    {
      get
      {
        return _signature;
      }
      set
      {
        __isset.signature = true;
        this._signature = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool item_id;
      public bool data;
      public bool signature;
    }

    public ServiceRequestStoreGoogleIAP() {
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
        // If the same ID appears twice, the later value replaces the earlier one through the
        // setter.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Item_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Data = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestStoreGoogleIAP");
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
      // Data is written even when it is empty, since only null or an unflagged field suppresses
      // it; an empty string still produces field 2.
      if (Data != null && __isset.data) {
        field.Name = "data";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Data);
        oprot.WriteFieldEnd();
      }
      // Signature is written independently of Data, so either one can be on the wire without the
      // other.
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreGoogleIAP(");
      bool __first = true;
      if (Item_id != null && __isset.item_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Item_id: ");
        __sb.Append(Item_id);
      }
      if (Data != null && __isset.data) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        __sb.Append(Data);
      }
      // For example, with Item_id "a" and Signature "s" set, the result is
      // ServiceRequestStoreGoogleIAP(Item_id: a, Signature: s), because the unset Data adds
      // neither text nor a separator.
      if (Signature != null && __isset.signature) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Signature: ");
        __sb.Append(Signature);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
