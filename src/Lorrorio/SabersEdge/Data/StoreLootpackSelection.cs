/*
 * Holds a list of StoreLootpack values and converts it to and from the Thrift wire format. Read
 * walks the incoming fields until the stop marker and fills Items through its setter, which raises
 * the isset flag. Write emits the list only when it is both non-null and flagged. Each element is
 * read and written by calling that element's own Read and Write on the same protocol.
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
  public partial class StoreLootpackSelection : TAbstractBase, TBase
  {
    private List<StoreLootpack> _items;

    /// <summary>
    /// Records which fields were assigned, either by the setter or by Read; Write and ToString
    /// check it together with a null check.
    /// </summary>
    public Isset __isset;

    public List<StoreLootpack> Items
    {
      get
      {
        return _items;
      }
      set
      {
        __isset.items = true;
        this._items = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool items;
    }

    public StoreLootpackSelection() {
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
            // A field 1 that arrives with a type other than list is skipped, and Items is left as
            // it was (null on a new instance).
            if (field.Type == TType.List) {
              {
                // Assigning through the property raises the isset flag before any element is read,
                // and a repeated field 1 replaces the earlier list.
                Items = new List<StoreLootpack>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  StoreLootpack _elem3;
                  _elem3 = new StoreLootpack();
                  _elem3.Read(iprot);
                  Items.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped whole, so a stream that carries fields this type does
            // not handle still reads and stays aligned.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StoreLootpackSelection");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
          foreach (StoreLootpack _iter4 in Items)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoreLootpackSelection(");
      bool __first = true;
      if (Items != null && __isset.items) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        // This appends List<T>.ToString, which gives the type name rather than the elements.
        __sb.Append(Items);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
