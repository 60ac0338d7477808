/*
 * Stores an id and a random encounter quantity as a Thrift record. The setters flag each field in
 * __isset, and Read assigns through them as fields 1 and 2 arrive, skipping unknown or mistyped
 * fields. Write emits the id only when it is set and non-null, but always emits the quantity.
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
  public partial class RandomEncounterConfiguration : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private int _randomEncounterQuantity;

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

    /// <summary>
    /// Plain int with no range check here; a negative or zero value passes through Read and Write
    /// unchanged.
    /// </summary>
    public int RandomEncounterQuantity
    {
      get
      {
        return _randomEncounterQuantity;
      }
      set
      {
        __isset.randomEncounterQuantity = true;
        this._randomEncounterQuantity = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool randomEncounterQuantity;
    }

    public RandomEncounterConfiguration() {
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
        // Field order on the wire does not matter, because each field is dispatched by its id.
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
              RandomEncounterQuantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("RandomEncounterConfiguration");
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
      // Written unconditionally, so an instance whose quantity was never set sends 0 rather than
      // leaving the field out.
      field.Name = "randomEncounterQuantity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RandomEncounterQuantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Example: with only RandomEncounterQuantity set to 3, the result is
    /// RandomEncounterConfiguration(RandomEncounterQuantity: 3), with no leading comma because
    /// __first is still true.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RandomEncounterConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.randomEncounterQuantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomEncounterQuantity: ");
        __sb.Append(RandomEncounterQuantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
