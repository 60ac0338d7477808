/*
 * Carries three inventory changes across a Thrift protocol: field 1 holds items to add, field 2
 * holds items to update, and field 3 holds ids of items to remove. The first two are lists of
 * ServerItem structs, and each item is read and written through its own Read and Write on the same
 * protocol. Property setters raise flags in __isset, and Write and ToString emit only flagged,
 * non-null lists. Read consumes fields until the stop marker and skips unknown ids or mismatched
 * types.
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
  public partial class ServiceRequestUpdateInventory : TAbstractBase, TBase
  {
    /// <summary>
    /// Fields 1 and 2 share the ServerItem type. They differ only in id and name, so swapping the
    /// ids would swap their meaning on the wire.
    /// </summary>
    private List<ServerItem> _items_to_add;
    private List<ServerItem> _items_to_update;
    /// <summary>
    /// Holds plain string ids, not ServerItem structs. It is read and written with string element
    /// type.
    /// </summary>
    private List<string> _items_to_remove;

    /// <summary>
    /// Flags only ever turn true here. A list assigned null keeps its flag, but Write still leaves
    /// that field out.
    /// </summary>
    public Isset __isset;

    public List<ServerItem> Items_to_add
    {
      get
      {
        return _items_to_add;
      }
      set
      {
        __isset.items_to_add = true;
        this._items_to_add = value;
      }
    }

    public List<ServerItem> Items_to_update
    {
      get
      {
        return _items_to_update;
      }
      set
      {
        __isset.items_to_update = true;
        this._items_to_update = value;
      }
    }

    public List<string> Items_to_remove
    {
      get
      {
        return _items_to_remove;
      }
      set
      {
        __isset.items_to_remove = true;
        this._items_to_remove = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool items_to_add;
      public bool items_to_update;
      public bool items_to_remove;
    }

    public ServiceRequestUpdateInventory() {
    }

    /// <summary>
    /// The three list fields are independent. Any may be missing, and a missing one leaves its
    /// property and flag unchanged on this instance.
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
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one. Each element is a fresh ServerItem whose
                // own Read consumes its bytes from the shared protocol before the next element
                // starts.
                Items_to_add = new List<ServerItem>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ServerItem _elem3;
                  _elem3 = new ServerItem();
                  _elem3.Read(iprot);
                  Items_to_add.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Handled exactly like field 1 but stored separately. An item appearing in both
                // lists is kept in both.
                Items_to_update = new List<ServerItem>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  ServerItem _elem6;
                  _elem6 = new ServerItem();
                  _elem6.Read(iprot);
                  Items_to_update.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A field with id 3 of another type is skipped, leaving Items_to_remove unchanged.
            if (field.Type == TType.List) {
              {
                Items_to_remove = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  // Ids are read as strings in wire order, and duplicates are retained.
                  _elem9 = iprot.ReadString();
                  Items_to_remove.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("ServiceRequestUpdateInventory");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items_to_add != null && __isset.items_to_add) {
        field.Name = "items_to_add";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and the current count, and each item then
          // serialises itself. An empty list still writes a header with count 0, which Read turns
          // into an empty list rather than null.
          oprot.WriteListBegin(new TList(TType.Struct, Items_to_add.Count));
          foreach (ServerItem _iter10 in Items_to_add)
          {
            // A null element would fail here, since nothing filters entries before calling Write
            // on each.
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Items_to_update != null && __isset.items_to_update) {
        field.Name = "items_to_update";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Items_to_update.Count));
          foreach (ServerItem _iter11 in Items_to_update)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Items_to_remove != null && __isset.items_to_remove) {
        field.Name = "items_to_remove";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The element type here is string, matching the ReadString calls in case 3.
          oprot.WriteListBegin(new TList(TType.String, Items_to_remove.Count));
          foreach (string _iter12 in Items_to_remove)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the struct and is what ends Read's loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestUpdateInventory(");
      bool __first = true;
      if (Items_to_add != null && __isset.items_to_add) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items_to_add: ");
        // Appending a List<T> gives its type name, not the items, so the output shows only which
        // lists are present.
        __sb.Append(Items_to_add);
      }
      if (Items_to_update != null && __isset.items_to_update) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items_to_update: ");
        __sb.Append(Items_to_update);
      }
      if (Items_to_remove != null && __isset.items_to_remove) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items_to_remove: ");
        __sb.Append(Items_to_remove);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
