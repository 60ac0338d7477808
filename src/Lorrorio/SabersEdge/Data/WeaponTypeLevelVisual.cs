/*
 * Carries a weapon type's visual ids as a Thrift struct with one string-list field (id 1), read
 * from and written to a TProtocol, and turns those ids into GearVisual objects on demand. Read
 * fills VisualIds through its setter, which marks the field in __isset. Write emits the field only
 * when the list is non-null and marked, and ToString uses the same test.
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
  public partial class WeaponTypeLevelVisual : TAbstractBase, TBase
  {
    private List<GearVisual> _visuals;

    /// <summary>
    /// The weapon type's looks, one per rarity level, resolved from VisualIds on first access.
    /// </summary>
    public List<GearVisual> Visuals
    {
      // The result is cached on first access, so assigning VisualIds afterwards does not change
      // it. A null from the helper becomes an empty list, and that empty list is cached too.
      get { return _visuals ?? (_visuals = PartialHelper.GetList<GearVisual>(VisualIds) ?? new List<GearVisual>()); }
    }

    private List<string> _visualIds;

    /// <summary>
    /// Records which fields were assigned through their setters, and Write and ToString consult it.
    /// Assigning null still marks the field as set.
    /// </summary>
    public Isset __isset;

    public List<string> VisualIds
    {
      get
      {
        return _visualIds;
      }
      set
      {
        __isset.visualIds = true;
        this._visualIds = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool visualIds;
    }

    public WeaponTypeLevelVisual() {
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
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 1 appears twice only the last
                // list's strings are kept.
                VisualIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  VisualIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 with another wire type is skipped rather than read, and VisualIds keeps
              // its previous value.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so data that carries extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("WeaponTypeLevelVisual");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (VisualIds != null && __isset.visualIds) {
        field.Name = "visualIds";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, VisualIds.Count));
          foreach (string _iter4 in VisualIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("WeaponTypeLevelVisual(");
      bool __first = true;
      if (VisualIds != null && __isset.visualIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VisualIds: ");
        __sb.Append(VisualIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
