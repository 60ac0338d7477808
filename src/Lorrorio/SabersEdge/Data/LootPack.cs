/*
 * Holds a loot pack definition and converts it to and from a Thrift protocol stream. The
 * definition covers identity, category, rarity, grid position, display asset names, three lists of
 * string ids and a special option id. Setters raise per-field flags in __isset; Read assigns
 * through the properties, and Write and ToString use the flags to skip unset strings and lists.
 * LocalizationInfo is not serialized; it is looked up from LocalizationId on first access and
 * cached. Category, rarity and grid index go out on every Write even when never set.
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
  public partial class LootPack : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache behind the LocalizationInfo property; it is not part of the wire format and Read does
    /// not clear it.
    /// </summary>
    private LocalizationInfo _localizationInfo;

    public LocalizationInfo LocalizationInfo
    {
      // Looks the component up by LocalizationId on first use and keeps the result. A null result
      // is not stored, so the lookup runs again on the next access. A value already cached stays
      // even if LocalizationId is changed afterwards.
      get { return _localizationInfo ?? (_localizationInfo = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    private string _id;
    private string _name;
    private LootCategory _lootCategory;
    private RarityLevel _rarityLevel;
    private int _gridIndex;
    private string _localizationId;
    private string _keySpriteName;
    private string _previewTextureName;
    private List<string> _previewContentIds;
    private List<string> _defaultOptionIds;
    private List<string> _reengagementOptionIds;
    private string _specialOptionId;

    /// <summary>
    /// Presence flags for the twelve serialized fields; every setter sets its flag to true,
    /// including when the value assigned is null.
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

    public LootCategory LootCategory
    {
      get
      {
        return _lootCategory;
      }
      set
      {
        __isset.lootCategory = true;
        this._lootCategory = value;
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

    public int GridIndex
    {
      get
      {
        return _gridIndex;
      }
      set
      {
        __isset.gridIndex = true;
        this._gridIndex = value;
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

    public string KeySpriteName
    {
      get
      {
        return _keySpriteName;
      }
      set
      {
        __isset.keySpriteName = true;
        this._keySpriteName = value;
      }
    }

    public string PreviewTextureName
    {
      get
      {
        return _previewTextureName;
      }
      set
      {
        __isset.previewTextureName = true;
        this._previewTextureName = value;
      }
    }

    /// <summary>
    /// The setter stores the caller's list reference itself, so later changes made through that
    /// reference are what Write sends.
    /// </summary>
    public List<string> PreviewContentIds
    {
      get
      {
        return _previewContentIds;
      }
      set
      {
        __isset.previewContentIds = true;
        this._previewContentIds = value;
      }
    }

    public List<string> DefaultOptionIds
    {
      get
      {
        return _defaultOptionIds;
      }
      set
      {
        __isset.defaultOptionIds = true;
        this._defaultOptionIds = value;
      }
    }

    public List<string> ReengagementOptionIds
    {
      get
      {
        return _reengagementOptionIds;
      }
      set
      {
        __isset.reengagementOptionIds = true;
        this._reengagementOptionIds = value;
      }
    }

    public string SpecialOptionId
    {
      get
      {
        return _specialOptionId;
      }
      set
      {
        __isset.specialOptionId = true;
        this._specialOptionId = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool lootCategory;
      public bool rarityLevel;
      public bool gridIndex;
      public bool localizationId;
      public bool keySpriteName;
      public bool previewTextureName;
      public bool previewContentIds;
      public bool defaultOptionIds;
      public bool reengagementOptionIds;
      public bool specialOptionId;
    }

    /// <summary>
    /// A new pack has default values and no flags set until the setters or Read fill it.
    /// </summary>
    public LootPack() {
    }

    /// <summary>
    /// Loops field by field until the Stop marker and dispatches on the field ID. A field with a
    /// known ID but a mismatched wire type is skipped and its property stays untouched. Because
    /// values go through the setters, only fields actually read get their flags raised.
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Cast without a range check: an integer that matches no LootCategory member is
              // stored as it is.
              LootCategory = (LootCategory)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RarityLevel = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // GridIndex takes any 32-bit integer from the wire; no bounds are checked here.
              GridIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.String) {
              KeySpriteName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              PreviewTextureName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so reading into a reused LootPack does
                // not append to old entries. The element count comes from the list header, and
                // duplicates are kept in wire order.
                PreviewContentIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  PreviewContentIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                // Same pattern as field 9: a new list filled to the header's count.
                DefaultOptionIds = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  DefaultOptionIds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                // Same pattern again for the reengagement ids; a zero count yields an empty list,
                // not null.
                ReengagementOptionIds = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  ReengagementOptionIds.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              SpecialOptionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field IDs this class does not know are skipped whole, so input with extra fields still
          // reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits fields in ascending ID order. Strings and lists are written only when non-null and
    /// flagged, while fields 3 to 5 always go out.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LootPack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The single TField has its Name, Type and ID overwritten before each WriteFieldBegin.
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
      // LootCategory, RarityLevel and GridIndex ignore __isset here, so a pack that never set them
      // writes zero for each.
      field.Name = "lootCategory";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)LootCategory);
      oprot.WriteFieldEnd();
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      field.Name = "gridIndex";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GridIndex);
      oprot.WriteFieldEnd();
      // Only the id string is sent; the cached LocalizationInfo object is never written.
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (KeySpriteName != null && __isset.keySpriteName) {
        field.Name = "keySpriteName";
        field.Type = TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(KeySpriteName);
        oprot.WriteFieldEnd();
      }
      if (PreviewTextureName != null && __isset.previewTextureName) {
        field.Name = "previewTextureName";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PreviewTextureName);
        oprot.WriteFieldEnd();
      }
      if (PreviewContentIds != null && __isset.previewContentIds) {
        field.Name = "previewContentIds";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the string element type and the current Count, then each
          // string follows. An empty list that is set is written with a zero count, which Read
          // turns back into an empty list rather than null.
          oprot.WriteListBegin(new TList(TType.String, PreviewContentIds.Count));
          foreach (string _iter10 in PreviewContentIds)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DefaultOptionIds != null && __isset.defaultOptionIds) {
        field.Name = "defaultOptionIds";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, DefaultOptionIds.Count));
          foreach (string _iter11 in DefaultOptionIds)
          {
            oprot.WriteString(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ReengagementOptionIds != null && __isset.reengagementOptionIds) {
        field.Name = "reengagementOptionIds";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ReengagementOptionIds.Count));
          foreach (string _iter12 in ReengagementOptionIds)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SpecialOptionId != null && __isset.specialOptionId) {
        field.Name = "specialOptionId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SpecialOptionId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the struct so Read's loop ends.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists flagged fields in ID order, separated by commas. The two enums and GridIndex appear
    /// only when flagged, even though Write always sends them.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LootPack(");
      bool __first = true;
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
      if (__isset.lootCategory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootCategory: ");
        __sb.Append(LootCategory);
      }
      if (__isset.rarityLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevel: ");
        __sb.Append(RarityLevel);
      }
      if (__isset.gridIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GridIndex: ");
        __sb.Append(GridIndex);
      }
      // String fields appear only when flagged and non-null, the same test Write uses.
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      if (KeySpriteName != null && __isset.keySpriteName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeySpriteName: ");
        __sb.Append(KeySpriteName);
      }
      if (PreviewTextureName != null && __isset.previewTextureName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreviewTextureName: ");
        __sb.Append(PreviewTextureName);
      }
      if (PreviewContentIds != null && __isset.previewContentIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreviewContentIds: ");
        __sb.Append(PreviewContentIds);
      }
      if (DefaultOptionIds != null && __isset.defaultOptionIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultOptionIds: ");
        __sb.Append(DefaultOptionIds);
      }
      if (ReengagementOptionIds != null && __isset.reengagementOptionIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReengagementOptionIds: ");
        __sb.Append(ReengagementOptionIds);
      }
      if (SpecialOptionId != null && __isset.specialOptionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialOptionId: ");
        __sb.Append(SpecialOptionId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
