/*
 * Holds a string id and three integer settings, and moves them through a Thrift protocol as a
 * struct with field IDs 1 to 4. Read assigns each recognized field through its property, which
 * raises the Isset flag. It skips fields whose ID is unknown or whose wire type is not the
 * expected one, so a stream with a different field layout still decodes. Write emits Id only when
 * it is non-null and flagged, but emits all three integers unconditionally, so unassigned ones are
 * sent as 0. ToString, by contrast, shows only flagged fields.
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
  public partial class StoreConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _convertNeededRoundValue;
    private int _energyRefillValue;
    private int _maxActivePromo;

    /// <summary>
    /// Per-field flags set by the property setters. Because the integers default to 0, these flags
    /// are the only way to tell an unassigned value from an explicit 0.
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

    public int ConvertNeededRoundValue
    {
      get
      {
        return _convertNeededRoundValue;
      }
      set
      {
        __isset.convertNeededRoundValue = true;
        this._convertNeededRoundValue = value;
      }
    }

    public int EnergyRefillValue
    {
      get
      {
        return _energyRefillValue;
      }
      set
      {
        __isset.energyRefillValue = true;
        this._energyRefillValue = value;
      }
    }

    public int MaxActivePromo
    {
      get
      {
        return _maxActivePromo;
      }
      set
      {
        __isset.maxActivePromo = true;
        this._maxActivePromo = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool convertNeededRoundValue;
      public bool energyRefillValue;
      public bool maxActivePromo;
    }

    public StoreConfiguration() {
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Each I32 field overwrites the previous value, so if field 2 appears twice the later
            // one wins.
            if (field.Type == TType.I32) {
              ConvertNeededRoundValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              EnergyRefillValue = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MaxActivePromo = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Skipping consumes the whole value of an unknown field, including nested structs or
            // lists, so the loop resumes at the next header.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("StoreConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // The three integer fields are written back to back without checks. Read on this output
      // therefore flags all three as set, even if they were never assigned here.
      field.Name = "convertNeededRoundValue";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ConvertNeededRoundValue);
      oprot.WriteFieldEnd();
      field.Name = "energyRefillValue";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EnergyRefillValue);
      oprot.WriteFieldEnd();
      field.Name = "maxActivePromo";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxActivePromo);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoreConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      // Each integer is listed only if flagged. For example, an instance with only
      // EnergyRefillValue = 5 assigned prints "StoreConfiguration(EnergyRefillValue: 5)".
      if (__isset.convertNeededRoundValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConvertNeededRoundValue: ");
        __sb.Append(ConvertNeededRoundValue);
      }
      if (__isset.energyRefillValue) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EnergyRefillValue: ");
        __sb.Append(EnergyRefillValue);
      }
      if (__isset.maxActivePromo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxActivePromo: ");
        __sb.Append(MaxActivePromo);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
