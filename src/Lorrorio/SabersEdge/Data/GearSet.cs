/*
 * Describes one gear set (a skin index and a list of requirements) and reads and writes it over a
 * Thrift protocol, passing each requirement through its own Read or Write in turn. Setters raise
 * __isset flags, Read assigns through the setters, and Write and ToString consult the flags.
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
  public partial class GearSet : TAbstractBase, TBase
  {
    private int _skinIndex;
    private List<GearSetRequirement> _requirements;

    public Isset __isset;

    public int SkinIndex
    {
      get
      {
        return _skinIndex;
      }
      set
      {
        __isset.skinIndex = true;
        this._skinIndex = value;
      }
    }

    public List<GearSetRequirement> Requirements
    {
      get
      {
        return _requirements;
      }
      set
      {
        __isset.requirements = true;
        this._requirements = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool skinIndex;
      public bool requirements;
    }

    public GearSet() {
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
            if (field.Type == TType.I32) {
              SkinIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one each time field 2 arrives, so a repeated
                // field leaves only the last list's elements.
                Requirements = new List<GearSetRequirement>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. For example, a header of 3 reads
                // exactly three requirements back to back.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  GearSetRequirement _elem3;
                  _elem3 = new GearSetRequirement();
                  _elem3.Read(iprot);
                  Requirements.Add(_elem3);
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
      TStruct struc = new TStruct("GearSet");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // SkinIndex is always written, and goes out as 0 if it was never set.
      field.Name = "skinIndex";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SkinIndex);
      oprot.WriteFieldEnd();
      // Assigning null through the setter still raises the flag, but the null check keeps the
      // field out. An empty list is written with a count of 0.
      if (Requirements != null && __isset.requirements) {
        field.Name = "requirements";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Requirements.Count));
          foreach (GearSetRequirement _iter4 in Requirements)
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
      StringBuilder __sb = new StringBuilder("GearSet(");
      bool __first = true;
      if (__isset.skinIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkinIndex: ");
        __sb.Append(SkinIndex);
      }
      if (Requirements != null && __isset.requirements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Requirements: ");
        // List<T>.ToString gives the type name rather than the elements, so the requirements
        // themselves do not appear.
        __sb.Append(Requirements);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
