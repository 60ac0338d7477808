/*
 * Holds a string PromotiondDataId, a double StartingTime and a bool Displayed, carried as Thrift
 * fields 1, 2 and 3. It does not implement IComponent and has no lazily resolved reference, so
 * PromotiondDataId stays a plain string. Setters mark __isset flags and Read assigns through them.
 * Write and ToString use those flags differently for the string field and for the two value
 * fields.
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
  public partial class PromotionTracking : TAbstractBase, TBase
  {
    private string _promotiondDataId;
    private double _startingTime;
    private bool _displayed;

    public Isset __isset;

    public string PromotiondDataId
    {
      get
      {
        return _promotiondDataId;
      }
      set
      {
        __isset.promotiondDataId = true;
        this._promotiondDataId = value;
      }
    }

    public double StartingTime
    {
      get
      {
        return _startingTime;
      }
      set
      {
        __isset.startingTime = true;
        this._startingTime = value;
      }
    }

    public bool Displayed
    {
      get
      {
        return _displayed;
      }
      set
      {
        // Assigning false still marks the flag, so after Displayed = false, ToString shows
        // "Displayed: False".
        __isset.displayed = true;
        this._displayed = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool promotiondDataId;
      public bool startingTime;
      public bool displayed;
    }

    public PromotionTracking() {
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
        // A field 2 sent as anything but a double, or a field 3 sent as anything but a bool, is
        // skipped; the property then keeps 0 or false with its flag clear.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              PromotiondDataId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              StartingTime = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Displayed = iprot.ReadBool();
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
      TStruct struc = new TStruct("PromotionTracking");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // PromotiondDataId is left out when null or unmarked, but StartingTime and Displayed are
      // always written. A new PromotionTracking with only the id set writes startingTime = 0.0 and
      // displayed = false.
      if (PromotiondDataId != null && __isset.promotiondDataId) {
        field.Name = "promotiondDataId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromotiondDataId);
        oprot.WriteFieldEnd();
      }
      field.Name = "startingTime";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(StartingTime);
      oprot.WriteFieldEnd();
      field.Name = "displayed";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Displayed);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PromotionTracking(");
      bool __first = true;
      if (PromotiondDataId != null && __isset.promotiondDataId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotiondDataId: ");
        __sb.Append(PromotiondDataId);
      }
      // Here the value fields appear only when flagged: an object with just PromotiondDataId "p1"
      // set prints "PromotionTracking(PromotiondDataId: p1)", with no time or display state.
      if (__isset.startingTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartingTime: ");
        __sb.Append(StartingTime);
      }
      if (__isset.displayed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Displayed: ");
        __sb.Append(Displayed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
