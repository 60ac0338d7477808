/*
 * Describes how a currency is shown: an id, a localization key for its name, small and large icon
 * names and a rarity. It carries these over a Thrift protocol. As an IComponent it can be found by
 * Id, and CustomCurrency refers to it through CurrencyVisualId. Setters raise the __isset flags.
 * Write and ToString leave out any string field that is null or unflagged, while rarity is always
 * written.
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
  public partial class CurrencyVisual : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private string _nameLoc;
    private string _smallIconName;
    private string _largeIconName;
    private RarityLevel _rarity;

    /// <summary>
    /// Presence flags raised only by the setters. A string set to null is flagged, but the null
    /// check still leaves it out of Write and ToString.
    /// </summary>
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

    public string NameLoc
    {
      get
      {
        return _nameLoc;
      }
      set
      {
        __isset.nameLoc = true;
        this._nameLoc = value;
      }
    }

    public string SmallIconName
    {
      get
      {
        return _smallIconName;
      }
      set
      {
        __isset.smallIconName = true;
        this._smallIconName = value;
      }
    }

    public string LargeIconName
    {
      get
      {
        return _largeIconName;
      }
      set
      {
        __isset.largeIconName = true;
        this._largeIconName = value;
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


    [Serializable]
    public struct Isset {
      public bool id;
      public bool nameLoc;
      public bool smallIconName;
      public bool largeIconName;
      public bool rarity;
    }

    /// <summary>
    /// All strings start null and rarity starts at the enum's zero value, with every flag false.
    /// </summary>
    public CurrencyVisual() {
    }

    /// <summary>
    /// Loops until the Stop marker. Fields with the wrong type or an unknown id are skipped, so
    /// each ReadFieldBegin starts on a field boundary.
    /// </summary>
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
            if (field.Type == TType.String) {
              NameLoc = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              SmallIconName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              LargeIconName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // Rarity travels as I32 and is cast straight to RarityLevel, so whatever integer was
              // read becomes the property's value.
              Rarity = (RarityLevel)iprot.ReadI32();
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

    /// <summary>
    /// String fields 1 to 4 go out only when non-null and flagged. When this output is read back,
    /// those omitted fields stay null and unflagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CurrencyVisual");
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
      if (NameLoc != null && __isset.nameLoc) {
        field.Name = "nameLoc";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NameLoc);
        oprot.WriteFieldEnd();
      }
      if (SmallIconName != null && __isset.smallIconName) {
        field.Name = "smallIconName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SmallIconName);
        oprot.WriteFieldEnd();
      }
      if (LargeIconName != null && __isset.largeIconName) {
        field.Name = "largeIconName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LargeIconName);
        oprot.WriteFieldEnd();
      }
      // Rarity has no presence check. An unset rarity is written as 0 and reads back as flagged.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Uses the same null-and-flag rule as Write for the strings, but shows rarity only when
    /// flagged. Append(object) prints the rarity by its enum name.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CurrencyVisual(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (NameLoc != null && __isset.nameLoc) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NameLoc: ");
        __sb.Append(NameLoc);
      }
      if (SmallIconName != null && __isset.smallIconName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SmallIconName: ");
        __sb.Append(SmallIconName);
      }
      if (LargeIconName != null && __isset.largeIconName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LargeIconName: ");
        __sb.Append(LargeIconName);
      }
      if (__isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        __sb.Append(Rarity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
