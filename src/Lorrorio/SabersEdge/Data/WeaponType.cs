/*
 * Describes a weapon type for Thrift transfer: id and name, gear and wielding enums, icon names,
 * two lists of effect prefab names, and a nested WeaponTypeLevelVisual struct. Setters raise the
 * matching __isset flag, Read fills fields through them, Write emits them, and ToString prints the
 * ones that are set. Strings, lists and the nested struct go out only when set and non-null, while
 * the two enums are always written. GetGearVisual searches the nested struct's Visuals for the
 * entry of one rarity.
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
  public partial class WeaponType : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The look of this weapon type at the given rarity, or null when it has none.
    /// </summary>
    public GearVisual GetGearVisual(RarityLevel rarityLevel)
    {
      // An instance whose field 9 was never read or assigned has no visuals struct, and yields
      // null here rather than failing.
      if (WeaponTypeLevelVisual == null)
      {
        return null;
      }

      // Returns the first visual whose RarityLevel equals the argument. Later entries with the
      // same rarity are never reached, and null comes back when none match.
      return WeaponTypeLevelVisual.Visuals.FirstOrDefault(visual => visual.RarityLevel == rarityLevel);
    }

    private string _id;
    private string _name;
    private GearType _gearType;
    private WieldingType _wieldingType;
    private string _iconAtlas;
    private string _filterIcon;
    private List<string> _vfxAttackPrefabs;
    private List<string> _vfxHitPrefabs;
    private WeaponTypeLevelVisual _weaponTypeLevelVisual;

    /// <summary>
    /// Follows the same flag rules as the other classes: setters raise a flag even on a null
    /// assignment, and Write and ToString consult the flags.
    /// </summary>
    public Isset __isset;

    public string Id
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public GearType GearType
    {
      get
      {
        return _gearType;
      }
      set
      {
        __isset.gearType = true;
        this._gearType = value;
      }
    }

    public WieldingType WieldingType
    {
      get
      {
        return _wieldingType;
      }
      set
      {
        __isset.wieldingType = true;
        this._wieldingType = value;
      }
    }

    public string IconAtlas
    {
      get
      {
        return _iconAtlas;
      }
      set
      {
        __isset.iconAtlas = true;
        this._iconAtlas = value;
      }
    }

    public string FilterIcon
    {
      get
      {
        return _filterIcon;
      }
      set
      {
        __isset.filterIcon = true;
        this._filterIcon = value;
      }
    }

    public List<string> VfxAttackPrefabs
    {
      get
      {
        return _vfxAttackPrefabs;
      }
      set
      {
        __isset.vfxAttackPrefabs = true;
        this._vfxAttackPrefabs = value;
      }
    }

    public List<string> VfxHitPrefabs
    {
      get
      {
        return _vfxHitPrefabs;
      }
      set
      {
        __isset.vfxHitPrefabs = true;
        this._vfxHitPrefabs = value;
      }
    }

    public WeaponTypeLevelVisual WeaponTypeLevelVisual
    {
      get
      {
        return _weaponTypeLevelVisual;
      }
      set
      {
        __isset.weaponTypeLevelVisual = true;
        this._weaponTypeLevelVisual = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool gearType;
      public bool wieldingType;
      public bool iconAtlas;
      public bool filterIcon;
      public bool vfxAttackPrefabs;
      public bool vfxHitPrefabs;
      public bool weaponTypeLevelVisual;
    }

    public WeaponType() {
    }

    /// <summary>
    /// Fields may arrive in any order. The loop runs until a Stop field, assigning each recognised
    /// field through its setter.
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
        // Each id pairs with one field and one expected wire type. A mismatch or an unknown id is
        // skipped with TProtocolUtil.Skip, so one odd field does not stop the rest from loading.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The int is cast to GearType with no range check, so an undefined value is kept as
              // a number. The same holds for WieldingType below.
              GearType = (GearType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              WieldingType = (WieldingType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              IconAtlas = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              FilterIcon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // A new list replaces any previous one, so reading into a reused object does not
                // append to old entries. The loop reads exactly the count the list header gives.
                VfxAttackPrefabs = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  VfxAttackPrefabs.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Works the same way as the attack prefabs: the list is replaced, then filled in
                // wire order from the header count.
                VfxHitPrefabs = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  VfxHitPrefabs.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              // The nested struct decodes itself from the same protocol. Its Read must consume up
              // to its own stop marker so that this loop resumes at the next WeaponType field.
              WeaponTypeLevelVisual = new WeaponTypeLevelVisual();
              WeaponTypeLevelVisual.Read(iprot);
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
      TStruct struc = new TStruct("WeaponType");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The id, name and icon strings are optional on the wire. A null or unset one is left out,
      // and the reader keeps its null default.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      // Both enums are written with no __isset check. A fresh WeaponType sends 0 for each, and a
      // reader then marks both as set.
      field.Name = "gearType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)GearType);
      oprot.WriteFieldEnd();
      field.Name = "wieldingType";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)WieldingType);
      oprot.WriteFieldEnd();
      if (IconAtlas != null && __isset.iconAtlas) {
        field.Name = "iconAtlas";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IconAtlas);
        oprot.WriteFieldEnd();
      }
      if (FilterIcon != null && __isset.filterIcon) {
        field.Name = "filterIcon";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FilterIcon);
        oprot.WriteFieldEnd();
      }
      if (VfxAttackPrefabs != null && __isset.vfxAttackPrefabs) {
        field.Name = "vfxAttackPrefabs";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The list header holds the element type and Count, followed by each name in list order,
          // so Read rebuilds the same sequence.
          oprot.WriteListBegin(new TList(TType.String, VfxAttackPrefabs.Count));
          foreach (string _iter7 in VfxAttackPrefabs)
          {
            oprot.WriteString(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VfxHitPrefabs != null && __isset.vfxHitPrefabs) {
        field.Name = "vfxHitPrefabs";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, VfxHitPrefabs.Count));
          foreach (string _iter8 in VfxHitPrefabs)
          {
            oprot.WriteString(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WeaponTypeLevelVisual != null && __isset.weaponTypeLevelVisual) {
        field.Name = "weaponTypeLevelVisual";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        // Hands the nested struct's encoding to its own Write, framed by this field's begin and
        // end markers.
        WeaponTypeLevelVisual.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends Read's loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("WeaponType(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      // ToString shows the enums only when their flags are set, even though Write always sends
      // them.
      if (__isset.gearType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearType: ");
        __sb.Append(GearType);
      }
      if (__isset.wieldingType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WieldingType: ");
        __sb.Append(WieldingType);
      }
      if (IconAtlas != null && __isset.iconAtlas) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IconAtlas: ");
        __sb.Append(IconAtlas);
      }
      if (FilterIcon != null && __isset.filterIcon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilterIcon: ");
        __sb.Append(FilterIcon);
      }
      if (VfxAttackPrefabs != null && __isset.vfxAttackPrefabs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VfxAttackPrefabs: ");
        // Lists are appended through their inherited ToString, which gives the type name rather
        // than the prefab names.
        __sb.Append(VfxAttackPrefabs);
      }
      if (VfxHitPrefabs != null && __isset.vfxHitPrefabs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VfxHitPrefabs: ");
        __sb.Append(VfxHitPrefabs);
      }
      if (WeaponTypeLevelVisual != null && __isset.weaponTypeLevelVisual) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypeLevelVisual: ");
        __sb.Append(WeaponTypeLevelVisual);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
