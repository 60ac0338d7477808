/*
 * Pairs a tile type id with an integer weight, resolves the id to a TileType on demand, and
 * serializes both fields with Thrift. The id is written only when it is non-null and flagged,
 * while the weight is always written, as 0 if it was never set. Type looks the id up through
 * PartialHelper.GetComponent and caches the first non-null result.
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
  public partial class TileWeight : TAbstractBase, TBase
  {
    private TileType _type;

    public TileType Type
    {
      // Because of the ??, a null lookup is retried on each read, while a resolved TileType is
      // kept even if TileTypeId changes afterwards.
      get { return _type ?? (_type = PartialHelper.GetComponent<TileType>(TileTypeId)); }
    }

    private string _tileTypeId;
    private int _weight;

    public Isset __isset;

    public string TileTypeId
    {
      get
      {
        return _tileTypeId;
      }
      set
      {
        __isset.tileTypeId = true;
        this._tileTypeId = value;
      }
    }

    public int Weight
    {
      get
      {
        return _weight;
      }
      set
      {
        __isset.weight = true;
        this._weight = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool tileTypeId;
      public bool weight;
    }

    public TileWeight() {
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
            // A field of the wrong wire type is skipped, so a bad field 1 leaves TileTypeId null
            // on a new instance.
            if (field.Type == TType.String) {
              TileTypeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Weight = iprot.ReadI32();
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
      TStruct struc = new TStruct("TileWeight");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Setting TileTypeId to null still raises its flag, so the null check keeps a null id out of
      // the output.
      if (TileTypeId != null && __isset.tileTypeId) {
        field.Name = "tileTypeId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TileTypeId);
        oprot.WriteFieldEnd();
      }
      // This is written without checking __isset.weight, so the reader's Read flags weight even
      // when this side never set it.
      field.Name = "weight";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Weight);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("TileWeight(");
      bool __first = true;
      if (TileTypeId != null && __isset.tileTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TileTypeId: ");
        __sb.Append(TileTypeId);
      }
      // Weight prints only when flagged, even though Write sends it regardless.
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
