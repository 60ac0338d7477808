/*
 * Holds an integer X,Y pair and moves it to and from a Thrift protocol as a struct with two i32
 * fields, IDs 1 and 2. Each property setter raises its flag in __isset, and ToString reads those
 * flags to decide which values to print. Write sends both values whether or not they were set.
 * Read assigns through the setters, so after a read the flags are true only for fields that
 * arrived in the stream with the expected type.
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
  public partial class Point : TAbstractBase, TBase
  {
    /// <summary>
    /// Chains to the parameterless constructor, then assigns through the setters so both flags
    /// become true: new Point(3, 4) prints as "Point(X: 3, Y: 4)", while new Point() prints
    /// "Point()".
    /// </summary>
    public Point(int x, int y) : this()
    {
      X = x;
      Y = y;
    }

    private int _x;
    private int _y;

    /// <summary>
    /// A public struct field, so code that writes to it directly changes what ToString shows
    /// without touching the stored values.
    /// </summary>
    public Isset __isset;

    public int X
    {
      get
      {
        return _x;
      }
      set
      {
        __isset.x = true;
        this._x = value;
      }
    }

    public int Y
    {
      get
      {
        return _y;
      }
      set
      {
        __isset.y = true;
        this._y = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool x;
      public bool y;
    }

    public Point() {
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
        // Unknown IDs, and a field 1 or 2 of a type other than i32, are skipped, so the matching
        // property keeps its previous value and flag (0 and false on a fresh object).
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              X = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Y = iprot.ReadI32();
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
      TStruct struc = new TStruct("Point");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "x";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(X);
      oprot.WriteFieldEnd();
      field.Name = "y";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Y);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Point(");
      bool __first = true;
      if (__isset.x) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("X: ");
        __sb.Append(X);
      }
      if (__isset.y) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Y: ");
        __sb.Append(Y);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
