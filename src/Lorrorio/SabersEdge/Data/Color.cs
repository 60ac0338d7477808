/*
 * Holds a color as four integer channels, R, G, B and A, and moves it over a Thrift protocol under
 * field ids 1 to 4. Write sends every channel whether or not it was set, with unset ones as 0,
 * whereas ToString lists only channels whose __isset flag is true. Read assigns through the
 * setters, so each channel it finds becomes flagged.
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
  public partial class Color : TAbstractBase, TBase
  {
    /// <summary>
    /// Channels are plain ints with no range limit in this code; any value read is stored as it is.
    /// </summary>
    private int _r;
    private int _g;
    private int _b;
    private int _a;

    /// <summary>
    /// Flags track assignment, not value: a channel set to 0 is flagged, while one left at its
    /// default 0 is not.
    /// </summary>
    public Isset __isset;

    public int R
    {
      get
      {
        return _r;
      }
      set
      {
        __isset.r = true;
        this._r = value;
      }
    }

    public int G
    {
      get
      {
        return _g;
      }
      set
      {
        __isset.g = true;
        this._g = value;
      }
    }

    public int B
    {
      get
      {
        return _b;
      }
      set
      {
        __isset.b = true;
        this._b = value;
      }
    }

    public int A
    {
      get
      {
        return _a;
      }
      set
      {
        __isset.a = true;
        this._a = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool r;
      public bool g;
      public bool b;
      public bool a;
    }

    public Color() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order. Each case accepts only I32 and skips any other type,
        // leaving that channel untouched.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              R = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              G = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              B = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              A = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids other than 1 to 4 are skipped, so a stream with extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Color");
      oprot.WriteStructBegin(struc);
      // Channels are written unconditionally in R, G, B, A order, so after a Write and Read round
      // trip all four flags are true.
      TField field = new TField();
      field.Name = "r";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(R);
      oprot.WriteFieldEnd();
      field.Name = "g";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(G);
      oprot.WriteFieldEnd();
      field.Name = "b";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(B);
      oprot.WriteFieldEnd();
      field.Name = "a";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(A);
      oprot.WriteFieldEnd();
      // The Stop marker ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Color(");
      // Example: with only R = 255 and A = 128 set, this yields "Color(R: 255, A: 128)".
      bool __first = true;
      if (__isset.r) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("R: ");
        __sb.Append(R);
      }
      if (__isset.g) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("G: ");
        __sb.Append(G);
      }
      if (__isset.b) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("B: ");
        __sb.Append(B);
      }
      if (__isset.a) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("A: ");
        __sb.Append(A);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
