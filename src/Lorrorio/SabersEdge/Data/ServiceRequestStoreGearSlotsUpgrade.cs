/*
 * Carries a Character_id string as field 1 and a list of integer slot indices as field 2 in a
 * Thrift struct. Setters flag presence in __isset. Read builds a new list, assigns it through the
 * setter and then fills it. Write emits each flagged, non-null field, writing the list as a
 * count-prefixed run of I32 values. The list is held by reference, so changes made to it after
 * assignment are seen by later Write and ToString calls.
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
  public partial class ServiceRequestStoreGearSlotsUpgrade : TAbstractBase, TBase
  {
    private string _character_id;
    private List<int> _gear_slot_indices;

    public Isset __isset;

    public string Character_id
    {
      get
      {
        return _character_id;
      }
      set
      {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    /// <summary>
    /// The getter and setter hand out and store the same List instance; adding to the returned list
    /// does not touch __isset.
    /// </summary>
    public List<int> Gear_slot_indices
    {
      get
      {
        return _gear_slot_indices;
      }
      set
      {
        __isset.gear_slot_indices = true;
        this._gear_slot_indices = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool gear_slot_indices;
    }

    public ServiceRequestStoreGearSlotsUpgrade() {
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
            if (field.Type == TType.String) {
              Character_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Assigning the new list first flags the field even when the incoming list has
                // zero elements, so an empty list that is read in is written back as an empty list
                // rather than dropped.
                Gear_slot_indices = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                // The loop runs exactly the element count taken from the list header; for a count
                // of 3 it reads three I32 values in order.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  Gear_slot_indices.Add(_elem3);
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
      TStruct struc = new TStruct("ServiceRequestStoreGearSlotsUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Character_id != null && __isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Gear_slot_indices != null && __isset.gear_slot_indices) {
        field.Name = "gear_slot_indices";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from Gear_slot_indices.Count, so the list must not change
          // between here and the loop, or the count and the values written would differ.
          oprot.WriteListBegin(new TList(TType.I32, Gear_slot_indices.Count));
          foreach (int _iter4 in Gear_slot_indices)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreGearSlotsUpgrade(");
      bool __first = true;
      if (Character_id != null && __isset.character_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_id: ");
        __sb.Append(Character_id);
      }
      if (Gear_slot_indices != null && __isset.gear_slot_indices) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gear_slot_indices: ");
        __sb.Append(Gear_slot_indices);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
