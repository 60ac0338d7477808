/*
 * Wraps a single string identifier and serializes it as a one-field Thrift struct with ID 1. Read
 * sets it through the property, so the Isset flag rises only when a string-typed field 1 is
 * present. Write and ToString include it only when it is non-null and flagged, so an empty
 * instance writes just the stop marker.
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
  public partial class StoreIAP : TAbstractBase, TBase
  {
    private string _item_id;

    /// <summary>
    /// Raised by the Item_id setter, including when null is assigned.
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


    [Serializable]
    public struct Isset {
      public bool item_id;
    }

    public StoreIAP() {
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
            // A field 1 of another type is skipped, and Item_id stays as it was.
            if (field.Type == TType.String) {
              Item_id = iprot.ReadString();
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
      TStruct struc = new TStruct("StoreIAP");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoreIAP(");
      bool __first = true;
      // With no id assigned, the result is just "StoreIAP()".
      if (Item_id != null && __isset.item_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Item_id: ");
        __sb.Append(Item_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
