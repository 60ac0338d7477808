/*
 * Describes one gear visual: an id, a name, a localization id, a rarity level, an icon and a
 * prefab, carried over a Thrift protocol as fields 1 to 6. Every setter flags its field in
 * __isset. Read assigns through those setters, so each field it finds gets marked. Write and
 * ToString consult the flags, but not in quite the same way for rarity. Localization resolves
 * LocalizationId to a LocalizationInfo and caches it.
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
  public partial class GearVisual : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache behind Localization; null until a lookup returns something.
    /// </summary>
    private LocalizationInfo _localization;

    public LocalizationInfo Localization
    {
      // Looks up by LocalizationId only while the cache is null. After a non-null result the same
      // object is returned, even if LocalizationId is later reassigned.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    private string _id;
    private string _name;
    private string _localizationId;
    private RarityLevel _rarityLevel;
    private string _icon;
    private string _prefab;

    /// <summary>
    /// Flags are only ever raised here, by the setters or by Read through them. Assigning null
    /// still raises a flag.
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

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        __isset.name = true;
        this._name = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public RarityLevel RarityLevel
    {
      get
      {
        return _rarityLevel;
      }
      set
      {
        __isset.rarityLevel = true;
        this._rarityLevel = value;
      }
    }

    public string Icon
    {
      get
      {
        return _icon;
      }
      set
      {
        __isset.icon = true;
        this._icon = value;
      }
    }

    public string Prefab
    {
      get
      {
        return _prefab;
      }
      set
      {
        __isset.prefab = true;
        this._prefab = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool localizationId;
      public bool rarityLevel;
      public bool icon;
      public bool prefab;
    }

    public GearVisual() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop runs until a Stop field. Ids 1 to 6 are accepted only with the wire type Write
        // uses for them, and anything else is skipped. Fields missing from the data keep their
        // previous values, so reading into a reused instance can mix old and new data.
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The raw i32 becomes a RarityLevel by cast, whatever its value.
              RarityLevel = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Icon = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Prefab = iprot.ReadString();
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
      TStruct struc = new TStruct("GearVisual");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // String fields go out only when both flagged and non-null. An Id that was set to null
      // therefore leaves field 1 out of the data entirely.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      // Rarity is written with no flag check. An object with only Id set still sends rarityLevel
      // as 0, and the reading side then marks rarity as set.
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      if (Icon != null && __isset.icon) {
        field.Name = "icon";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Icon);
        oprot.WriteFieldEnd();
      }
      if (Prefab != null && __isset.prefab) {
        field.Name = "prefab";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Prefab);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GearVisual(");
      bool __first = true;
      // __first decides whether a separator is needed. With Id = "a" and Icon = "b" set and
      // nothing else, the result is "GearVisual(Id: a, Icon: b)".
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      // Here rarity needs its flag, unlike in Write. So this string can leave out a rarity value
      // that Write still sends.
      if (__isset.rarityLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevel: ");
        __sb.Append(RarityLevel);
      }
      if (Icon != null && __isset.icon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Icon: ");
        __sb.Append(Icon);
      }
      if (Prefab != null && __isset.prefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prefab: ");
        __sb.Append(Prefab);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
