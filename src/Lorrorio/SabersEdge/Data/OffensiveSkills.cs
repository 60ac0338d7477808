/*
 * Holds a special type id and a list of TileWeight entries, read from and written to a Thrift
 * stream as fields 1 and 2. The SpecialType property turns the id into the registered SpecialType
 * component through PartialHelper on first use and keeps the result. Write and ToString emit a
 * field only when it is non-null and its flag is set.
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
  public partial class OffensiveSkills : TAbstractBase, TBase
  {
    /// <summary>
    /// Cache for the resolved component; it has no setter and nothing here clears it.
    /// </summary>
    private SpecialType _specialType;

    public SpecialType SpecialType
    {
      // A null lookup result is not cached, so a missing component is looked up again on every
      // access. Once a component is found, later changes to SpecialTypeId do not change what this
      // returns.
      get { return _specialType ?? (_specialType = PartialHelper.GetComponent<SpecialType>(SpecialTypeId)); }
    }

    private string _specialTypeId;
    private List<TileWeight> _tileDistribution;

    public Isset __isset;

    public string SpecialTypeId
    {
      get
      {
        return _specialTypeId;
      }
      set
      {
        __isset.specialTypeId = true;
        this._specialTypeId = value;
      }
    }

    public List<TileWeight> TileDistribution
    {
      get
      {
        return _tileDistribution;
      }
      set
      {
        __isset.tileDistribution = true;
        this._tileDistribution = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool specialTypeId;
      public bool tileDistribution;
    }

    /// <summary>
    /// TileDistribution starts null here, so callers must handle null until it is set or read.
    /// </summary>
    public OffensiveSkills() {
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
              SpecialTypeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Field 2 always yields a new list that replaces the old one, and the elements
                // keep the order they had on the wire.
                TileDistribution = new List<TileWeight>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TileWeight _elem3;
                  _elem3 = new TileWeight();
                  _elem3.Read(iprot);
                  TileDistribution.Add(_elem3);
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
      TStruct struc = new TStruct("OffensiveSkills");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SpecialTypeId != null && __isset.specialTypeId) {
        field.Name = "specialTypeId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialTypeId);
        oprot.WriteFieldEnd();
      }
      // With TileDistribution null or never assigned, field 2 is left out, and a fresh reader's
      // TileDistribution stays null.
      if (TileDistribution != null && __isset.tileDistribution) {
        field.Name = "tileDistribution";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TileDistribution.Count));
          foreach (TileWeight _iter4 in TileDistribution)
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
      StringBuilder __sb = new StringBuilder("OffensiveSkills(");
      bool __first = true;
      if (SpecialTypeId != null && __isset.specialTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialTypeId: ");
        __sb.Append(SpecialTypeId);
      }
      if (TileDistribution != null && __isset.tileDistribution) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileDistribution: ");
        // This appends the list's type name through List<T>.ToString, not the tile weights
        // themselves.
        __sb.Append(TileDistribution);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
