/*
 * Holds one grid face's settings, a seed and a list of forced tile types, carried over Thrift as
 * field 1 (i32) and field 2 (list of i32). Tile types travel as their integer values and are cast
 * back on Read. GridConfiguration reads and writes one of these per face.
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
  public partial class GridFaceConfiguration : TAbstractBase, TBase
  {
    private int _seed;
    private List<ETileTypeId> _forcedTypes;

    public Isset __isset;

    public int Seed
    {
      get
      {
        return _seed;
      }
      set
      {
        __isset.seed = true;
        this._seed = value;
      }
    }

    public List<ETileTypeId> ForcedTypes
    {
      get
      {
        return _forcedTypes;
      }
      set
      {
        __isset.forcedTypes = true;
        this._forcedTypes = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool seed;
      public bool forcedTypes;
    }

    public GridFaceConfiguration() {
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
              Seed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Replaces any earlier list. Each entry is read as an i32 and cast to ETileTypeId,
                // so a header count of 3 yields three entries in wire order.
                ForcedTypes = new List<ETileTypeId>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ETileTypeId _elem3;
                  _elem3 = (ETileTypeId)iprot.ReadI32();
                  ForcedTypes.Add(_elem3);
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
      TStruct struc = new TStruct("GridFaceConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Seed is written with no flag check. An unset seed goes out as 0, and the reading side then
      // marks it set.
      field.Name = "seed";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Seed);
      oprot.WriteFieldEnd();
      if (ForcedTypes != null && __isset.forcedTypes) {
        field.Name = "forcedTypes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The I32 element type here matches the per-element ReadI32 in Read and the int cast in
          // the loop below.
          oprot.WriteListBegin(new TList(TType.I32, ForcedTypes.Count));
          foreach (ETileTypeId _iter4 in ForcedTypes)
          {
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GridFaceConfiguration(");
      bool __first = true;
      // Seed is shown only when flagged. A fresh object prints "GridFaceConfiguration()" even
      // though Write would still send seed 0.
      if (__isset.seed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Seed: ");
        __sb.Append(Seed);
      }
      if (ForcedTypes != null && __isset.forcedTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForcedTypes: ");
        __sb.Append(ForcedTypes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
