/*
 * Carries a weapon id and a list of material ids across a Thrift protocol: field 1 is a string and
 * field 2 is a list of strings. Each property setter raises its flag in __isset. Write and
 * ToString include a field only when that flag is set and the value is not null. Read walks the
 * incoming fields until the stop marker and fills the properties through their setters, so their
 * flags are raised as well. It skips any field with an unknown id or an unexpected wire type.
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
  public partial class ServiceRequestStoreWeaponUpgrade : TAbstractBase, TBase
  {
    private string _weapon_id;
    /// <summary>
    /// Stays null until assigned or read, and Write leaves field 2 out while it is null.
    /// </summary>
    private List<string> _material_ids;

    /// <summary>
    /// Records which properties were assigned. Nothing here clears a flag, so assigning null keeps
    /// the flag true, yet Write and ToString still leave that field out.
    /// </summary>
    public Isset __isset;

    public string Weapon_id
    {
      get
      {
        return _weapon_id;
      }
      set
      {
        __isset.weapon_id = true;
        this._weapon_id = value;
      }
    }

    public List<string> Material_ids
    {
      get
      {
        return _material_ids;
      }
      set
      {
        __isset.material_ids = true;
        this._material_ids = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool weapon_id;
      public bool material_ids;
    }

    public ServiceRequestStoreWeaponUpgrade() {
    }

    /// <summary>
    /// Fields may arrive in any order. A field missing from the input leaves its property and flag
    /// as they were, so a reused instance keeps earlier values.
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
            // A field with id 1 that is not a string is skipped whole, and Weapon_id stays
            // unchanged.
            if (field.Type == TType.String) {
              Weapon_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one before its elements are read. Elements are
                // appended in wire order, and duplicates are kept.
                Material_ids = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  Material_ids.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are consumed by Skip, so the stream stays aligned for the next field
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
      TStruct struc = new TStruct("ServiceRequestStoreWeaponUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks must pass. A set flag with a null value, or a value with no flag, leaves field
      // 1 out of the output.
      if (Weapon_id != null && __isset.weapon_id) {
        field.Name = "weapon_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Weapon_id);
        oprot.WriteFieldEnd();
      }
      if (Material_ids != null && __isset.material_ids) {
        field.Name = "material_ids";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The count goes into the header before any element, so the list must not change while
          // Write runs. For ["a","b"] the header gives string type and count 2, and then both
          // strings follow.
          oprot.WriteListBegin(new TList(TType.String, Material_ids.Count));
          foreach (string _iter4 in Material_ids)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct. Read's loop breaks on it, so omitting it would make a
      // reader run into the following data.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreWeaponUpgrade(");
      bool __first = true;
      if (Weapon_id != null && __isset.weapon_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weapon_id: ");
        __sb.Append(Weapon_id);
      }
      if (Material_ids != null && __isset.material_ids) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Material_ids: ");
        // StringBuilder appends the list's own ToString. For List<T> that is its type name, not
        // the ids it holds.
        __sb.Append(Material_ids);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
