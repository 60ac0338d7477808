/*
 * Describes one faction as six strings, an identifier plus a localization key and names for icons
 * and prefabs, and maps them to and from a Thrift struct with fields 1 to 6. Read fills the
 * properties through their setters, which raise the matching __isset flags. Write and ToString
 * then include each string only when it is both non-null and flagged. The Localization property
 * adds a lookup on top of LocalizationId that is resolved on first use and never serialized.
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
  public partial class Faction : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache for the Localization property only; Read and Write never touch it.
    /// </summary>
    private LocalizationInfo _localization;

    public LocalizationInfo Localization
    {
      // Looks up PartialHelper.GetComponent with the current LocalizationId on first access. The
      // ?? operator stores only a non-null result, so a lookup that yields null is retried on
      // every access, while a stored result stays even if LocalizationId is set to another value
      // later.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    private string _id;
    private string _localizationId;
    private string _smallIconName;
    private string _mediumIconName;
    private string _flagPrefab;
    private string _vfxPrefab;

    /// <summary>
    /// Flags raised by the setters, even for a null value; nothing in this class lowers them.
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

    public string MediumIconName
    {
      get
      {
        return _mediumIconName;
      }
      set
      {
        __isset.mediumIconName = true;
        this._mediumIconName = value;
      }
    }

    public string FlagPrefab
    {
      get
      {
        return _flagPrefab;
      }
      set
      {
        __isset.flagPrefab = true;
        this._flagPrefab = value;
      }
    }

    public string VfxPrefab
    {
      get
      {
        return _vfxPrefab;
      }
      set
      {
        __isset.vfxPrefab = true;
        this._vfxPrefab = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool localizationId;
      public bool smallIconName;
      public bool mediumIconName;
      public bool flagPrefab;
      public bool vfxPrefab;
    }

    public Faction() {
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
        // Ids 1 to 6 map to Id, LocalizationId, SmallIconName, MediumIconName, FlagPrefab and
        // VfxPrefab in that order; any other id is skipped.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              // A field whose id matches but whose type is not String is consumed and discarded,
              // so the property keeps its old value and flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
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
              MediumIconName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              FlagPrefab = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              VfxPrefab = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every case, skipped fields included, pairing each
        // ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Faction");
      oprot.WriteStructBegin(struc);
      // One TField is reused, so Name, Type and ID must all be reassigned before each
      // WriteFieldBegin.
      TField field = new TField();
      // A string is written only if it is non-null and flagged; a property assigned null is
      // flagged but still left out.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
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
      if (MediumIconName != null && __isset.mediumIconName) {
        field.Name = "mediumIconName";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MediumIconName);
        oprot.WriteFieldEnd();
      }
      if (FlagPrefab != null && __isset.flagPrefab) {
        field.Name = "flagPrefab";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FlagPrefab);
        oprot.WriteFieldEnd();
      }
      if (VfxPrefab != null && __isset.vfxPrefab) {
        field.Name = "vfxPrefab";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(VfxPrefab);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the field list; Read's loop depends on it to end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Faction(");
      // __first keeps the separator off the first printed field: with only Id and VfxPrefab set,
      // the result has the shape Faction(Id: …, VfxPrefab: …).
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      if (SmallIconName != null && __isset.smallIconName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SmallIconName: ");
        __sb.Append(SmallIconName);
      }
      if (MediumIconName != null && __isset.mediumIconName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MediumIconName: ");
        __sb.Append(MediumIconName);
      }
      if (FlagPrefab != null && __isset.flagPrefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FlagPrefab: ");
        __sb.Append(FlagPrefab);
      }
      if (VfxPrefab != null && __isset.vfxPrefab) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VfxPrefab: ");
        __sb.Append(VfxPrefab);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
