/*
 * Describes a record with a string id, a tile-type enum and two string fields, and converts it to
 * and from a Thrift protocol stream with field IDs 1 to 4. Read walks the fields until the stop
 * marker and assigns each one through its property, so the matching Isset flag is raised. Fields
 * with an unexpected type or an unknown ID are skipped. Write emits the three strings only when
 * they are set and non-null, but always emits the tile type, so an unset one goes out as the
 * enum's default value 0. ToString follows the set flags and lists only assigned fields, in
 * declaration order.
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
  public partial class SpecialType : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private ETileTypeId _tileType;
    private string _vfxCastPrefab;
    private string _vfxTargetPrefab;

    /// <summary>
    /// One flag per field, raised by each property setter. Nothing in this class ever clears a
    /// flag.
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

    public ETileTypeId TileType
    {
      get
      {
        return _tileType;
      }
      set
      {
        __isset.tileType = true;
        this._tileType = value;
      }
    }

    public string VfxCastPrefab
    {
      get
      {
        return _vfxCastPrefab;
      }
      set
      {
        __isset.vfxCastPrefab = true;
        this._vfxCastPrefab = value;
      }
    }

    public string VfxTargetPrefab
    {
      get
      {
        return _vfxTargetPrefab;
      }
      set
      {
        __isset.vfxTargetPrefab = true;
        this._vfxTargetPrefab = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool tileType;
      public bool vfxCastPrefab;
      public bool vfxTargetPrefab;
    }

    public SpecialType() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each iteration consumes one field header, and a header of type TType.Stop ends the
        // struct.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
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
            if (field.Type == TType.I32) {
              // The cast accepts any integer. A number with no named ETileTypeId member is kept as
              // an unnamed enum value rather than rejected.
              TileType = (ETileTypeId)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              VfxCastPrefab = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              VfxTargetPrefab = iprot.ReadString();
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
      TStruct struc = new TStruct("SpecialType");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is written only when it is both non-null and flagged. Assigning null still raises the
      // flag but produces no field.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Unlike the string fields, the tile type is written with no set check, so a reader always
      // receives field 2. For a new instance it carries (ETileTypeId)0.
      field.Name = "tileType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TileType);
      oprot.WriteFieldEnd();
      if (VfxCastPrefab != null && __isset.vfxCastPrefab) {
        field.Name = "vfxCastPrefab";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxCastPrefab);
        oprot.WriteFieldEnd();
      }
      if (VfxTargetPrefab != null && __isset.vfxTargetPrefab) {
        field.Name = "vfxTargetPrefab";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxTargetPrefab);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SpecialType(");
      bool __first = true;
      // __first starts true, and the separator goes before every field but the first. For example,
      // with only Id and TileType set the result is "SpecialType(Id: x, TileType: y)".
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Here the set flag alone decides, so ToString can omit a tile type that Write still sends.
      if (__isset.tileType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileType: ");
        __sb.Append(TileType);
      }
      if (VfxCastPrefab != null && __isset.vfxCastPrefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VfxCastPrefab: ");
        __sb.Append(VfxCastPrefab);
      }
      if (VfxTargetPrefab != null && __isset.vfxTargetPrefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VfxTargetPrefab: ");
        __sb.Append(VfxTargetPrefab);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
