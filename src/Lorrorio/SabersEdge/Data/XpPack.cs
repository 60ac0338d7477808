/*
 * Describes an xp pack, made of an id, a rarity and an int value, as a Thrift struct with fields 1
 * to 3 serialized through a TProtocol. It also gives the rarity's localized name through Gear's
 * rarity helper. Each setter marks its field in __isset, and Read assigns through the setters, so
 * only fields present on the wire with the expected type become marked. Write and ToString treat
 * the marks differently: Write always emits rarity and value, while ToString shows only the marked
 * ones.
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
  public partial class XpPack : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The rarity's localized name, as for gear of that rarity.
    /// </summary>
    public string GetLocalizedRarity()
    {
      return Gear.GetLocalizedRarity(Rarity);
    }

    private string _id;
    private RarityLevel _rarity;
    private int _value;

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

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int Value
    {
      get
      {
        return _value;
      }
      set
      {
        __isset.value = true;
        this._value = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool rarity;
      public bool value;
    }

    public XpPack() {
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
            if (field.Type == TType.I32) {
              // The int is cast to RarityLevel without a range check, so a number that matches no
              // member of the enum is kept as it is.
              Rarity = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Value = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field ids are skipped, so data that carries added fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("XpPack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id goes on the wire only when it is non-null and marked. A pack whose Id was never set
      // leaves field 1 out.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Rarity and value are written whatever __isset says, so a pack that never had them assigned
      // writes 0 for both.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "value";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Value);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("XpPack(");
      // __first puts the separator before every entry except the first. For example, with Id unset
      // and Value 5, the output is XpPack(Rarity: name, Value: 5).
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      if (__isset.value) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Value: ");
        __sb.Append(Value);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
