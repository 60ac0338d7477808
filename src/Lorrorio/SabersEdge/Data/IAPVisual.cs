/*
 * Holds the display settings for a store pack as a Thrift struct: pack name, banner text and
 * colour, tag and rebate-tag labels, sort order and icon references. Read fills it from a
 * TProtocol and Write emits it, with fields keyed by numeric ID. Every setter raises the matching
 * __isset flag, so after Read the flags record which fields arrived. The banner colour is itself a
 * nested struct that is read and written through its own Read and Write, and BannerColorUnity
 * converts it to a UnityEngine.Color. ToString lists only flagged fields.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Thrift;
using System.Xml.Serialization;
namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Does no lookups of its own. ID-like fields such as PackIconCharacterId and the gear visual IDs
  /// are kept as plain strings and are not resolved here.
  /// </summary>
  [System.Serializable]
  public class IAPVisual : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The backing fields are private, so outside code can change them only through the setters,
    /// which keeps __isset in step with every assignment.
    /// </summary>
    private string _id;
    private string _packName;
    private bool _hasBanner;
    private string _bannerText;
    /// <summary>
    /// Color here is a type with its own Read and Write used on the wire, not UnityEngine.Color.
    /// BannerColorUnity converts between the two.
    /// </summary>
    private Color _bannerColor;
    private bool _tagEnabled;
    private string _tagValue;
    private string _tagText;
    /// <summary>
    /// SortIndex is a plain int. If never assigned, it stays 0 and is still written as 0.
    /// </summary>
    private int _sortIndex;
    private bool _highlightedBackgroud;
    /// <summary>
    /// Icon references are stored as strings. Each is written only when non-null, so any number of
    /// them can be left out.
    /// </summary>
    private string _packIconCurrencySprite;
    private string _packIconCharacterId;
    private string _packIconGearVisual1Id;
    private string _packIconGearVisual2Id;
    /// <summary>
    /// The rebate tag mirrors the normal tag: one always-written bool plus two optional strings.
    /// </summary>
    private bool _rebateTagEnabled;
    private string _rebateTagValue;
    private string _rebateTagText;

    /// <summary>
    /// Starts with every field at its default, BannerColor unassigned and all flags false.
    /// </summary>
    public IAPVisual()
    {
    }

    /// <summary>
    /// Divides each channel by 255 to map values 0–255 onto Unity's 0–1 float range; for example, R
    /// = 255 gives 1.0f and R = 51 gives 0.2f. No clamping is done, so a channel above 255 yields a
    /// value above 1. A new UnityEngine.Color is built on every access, so it always reflects the
    /// current BannerColor.
    /// </summary>
    public UnityEngine.Color BannerColorUnity 
    {
      get {
        return new UnityEngine.Color(BannerColor.R / 255.0f, 
                                     BannerColor.G / 255.0f,
                                     BannerColor.B / 255.0f,
                                     BannerColor.A / 255.0f);
      }
    }

    /// <summary>
    /// Holds seventeen flags, one per wire field, each raised by its setter. A flag records
    /// assignment only, so setting SortIndex = 0 still raises sortIndex.
    /// </summary>
    [SerializableAttribute]
    public struct Isset {
      public bool id;
      public bool packName;
      public bool hasBanner;
      public bool bannerText;
      public bool bannerColor;
      public bool tagEnabled;
      public bool tagValue;
      public bool tagText;
      public bool sortIndex;
      public bool highlightedBackgroud;
      public bool packIconCurrencySprite;
      public bool packIconCharacterId;
      public bool packIconGearVisual1Id;
      public bool packIconGearVisual2Id;
      public bool rebateTagEnabled;
      public bool rebateTagValue;
      public bool rebateTagText;
    }

    /// <summary>
    /// Public, and never cleared by Read. On a reused instance, flags from earlier assignments
    /// survive a later Read.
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
            // Raised even for a null value, while Write and ToString still leave a null Id out.
            __isset.id = true;
            _id = value;
        }
    }

    public string PackName
    {
        get
        {
            return _packName;
        }
        set
        {
            __isset.packName = true;
            _packName = value;
        }
    }

    public bool HasBanner
    {
        get
        {
            return _hasBanner;
        }
        set
        {
            __isset.hasBanner = true;
            _hasBanner = value;
        }
    }

    public string BannerText
    {
        get
        {
            return _bannerText;
        }
        set
        {
            __isset.bannerText = true;
            _bannerText = value;
        }
    }

    public Color BannerColor
    {
        get
        {
            return _bannerColor;
        }
        set
        {
            // Assigning any value, null included, marks the colour as set.
            __isset.bannerColor = true;
            _bannerColor = value;
        }
    }

    public bool TagEnabled
    {
        get
        {
            return _tagEnabled;
        }
        set
        {
            __isset.tagEnabled = true;
            _tagEnabled = value;
        }
    }

    public string TagValue
    {
        get
        {
            return _tagValue;
        }
        set
        {
            __isset.tagValue = true;
            _tagValue = value;
        }
    }

    public string TagText
    {
        get
        {
            return _tagText;
        }
        set
        {
            __isset.tagText = true;
            _tagText = value;
        }
    }

    public int SortIndex
    {
        get
        {
            return _sortIndex;
        }
        set
        {
            __isset.sortIndex = true;
            _sortIndex = value;
        }
    }

    public bool HighlightedBackgroud
    {
        get
        {
            return _highlightedBackgroud;
        }
        set
        {
            __isset.highlightedBackgroud = true;
            _highlightedBackgroud = value;
        }
    }

    public string PackIconCurrencySprite
    {
        get
        {
            return _packIconCurrencySprite;
        }
        set
        {
            __isset.packIconCurrencySprite = true;
            _packIconCurrencySprite = value;
        }
    }

    public string PackIconCharacterId
    {
        get
        {
            return _packIconCharacterId;
        }
        set
        {
            __isset.packIconCharacterId = true;
            _packIconCharacterId = value;
        }
    }

    public string PackIconGearVisual1Id
    {
        get
        {
            return _packIconGearVisual1Id;
        }
        set
        {
            __isset.packIconGearVisual1Id = true;
            _packIconGearVisual1Id = value;
        }
    }

    public string PackIconGearVisual2Id
    {
        get
        {
            return _packIconGearVisual2Id;
        }
        set
        {
            __isset.packIconGearVisual2Id = true;
            _packIconGearVisual2Id = value;
        }
    }

    public bool RebateTagEnabled
    {
        get
        {
            return _rebateTagEnabled;
        }
        set
        {
            __isset.rebateTagEnabled = true;
            _rebateTagEnabled = value;
        }
    }

    public string RebateTagValue
    {
        get
        {
            return _rebateTagValue;
        }
        set
        {
            __isset.rebateTagValue = true;
            _rebateTagValue = value;
        }
    }

    public string RebateTagText
    {
        get
        {
            return _rebateTagText;
        }
        set
        {
            __isset.rebateTagText = true;
            _rebateTagText = value;
        }
    }

    /// <summary>
    /// Reads field headers until Stop. Each ID is accepted only with its expected wire type, and
    /// anything else is skipped rather than failing. There is no case 2, so an ID 2 field goes
    /// through default and is skipped. Fields absent from the input keep their earlier values.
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
          case 3:
            if (field.Type == TType.String) {
              PackName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              HasBanner = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              BannerText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // The new Color is assigned through the setter first, which raises
              // __isset.bannerColor, and then fills itself from the nested struct in the stream.
              BannerColor = new Color();
              BannerColor.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              TagEnabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              TagValue = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              TagText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              // SortIndex is the only 32-bit integer field. Its value is taken as read, negative
              // numbers included.
              SortIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool) {
              HighlightedBackgroud = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              PackIconCurrencySprite = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              PackIconCharacterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              PackIconGearVisual1Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              PackIconGearVisual2Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              RebateTagEnabled = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              RebateTagValue = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              RebateTagText = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes each field, skipped ones included, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Reuses one TField for every header. Strings and the colour are written only when non-null.
    /// HasBanner, tagEnabled, sortIndex, highlightedBackgroud and rebateTagEnabled are always
    /// written, so a receiver sees those five flags raised even if the sender never assigned them.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IAPVisual");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (PackName != null) {
        field.Name = "packName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackName);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally, so false is sent as a real value rather than left out.
      field.Name = "hasBanner";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HasBanner);
      oprot.WriteFieldEnd();
      if (BannerText != null) {
        field.Name = "bannerText";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BannerText);
        oprot.WriteFieldEnd();
      }
      // The colour is sent as a nested struct between the field header and the field end, and
      // Color.Write produces its contents.
      if (BannerColor != null) {
        field.Name = "bannerColor";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        BannerColor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "tagEnabled";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(TagEnabled);
      oprot.WriteFieldEnd();
      if (TagValue != null) {
        field.Name = "tagValue";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TagValue);
        oprot.WriteFieldEnd();
      }
      if (TagText != null) {
        field.Name = "tagText";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TagText);
        oprot.WriteFieldEnd();
      }
      // An unassigned SortIndex is sent as 0, which on the wire cannot be told apart from one set
      // to 0.
      field.Name = "sortIndex";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SortIndex);
      oprot.WriteFieldEnd();
      field.Name = "highlightedBackgroud";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(HighlightedBackgroud);
      oprot.WriteFieldEnd();
      if (PackIconCurrencySprite != null) {
        field.Name = "packIconCurrencySprite";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackIconCurrencySprite);
        oprot.WriteFieldEnd();
      }
      if (PackIconCharacterId != null) {
        field.Name = "packIconCharacterId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackIconCharacterId);
        oprot.WriteFieldEnd();
      }
      if (PackIconGearVisual1Id != null) {
        field.Name = "packIconGearVisual1Id";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackIconGearVisual1Id);
        oprot.WriteFieldEnd();
      }
      if (PackIconGearVisual2Id != null) {
        field.Name = "packIconGearVisual2Id";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackIconGearVisual2Id);
        oprot.WriteFieldEnd();
      }
      // RebateTagEnabled is always written; its value and text strings follow only when non-null.
      field.Name = "rebateTagEnabled";
      field.Type = TType.Bool;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RebateTagEnabled);
      oprot.WriteFieldEnd();
      if (RebateTagValue != null) {
        field.Name = "rebateTagValue";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RebateTagValue);
        oprot.WriteFieldEnd();
      }
      if (RebateTagText != null) {
        field.Name = "rebateTagText";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RebateTagText);
        oprot.WriteFieldEnd();
      }
      // Ends the field list. The Read loop on the receiving side stops at this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reference fields print only when non-null and flagged; value fields print only when flagged.
    /// Output follows wire-ID order. Example: a new visual given PackName = "Starter" and SortIndex
    /// = 2 prints IAPVisual(PackName: Starter, SortIndex: 2).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("IAPVisual(");
      bool __first = true;
      if ((Id != null) && (__isset.id == true)) {
        // __first drops the separator before whichever entry prints first.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if ((PackName != null) && (__isset.packName == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackName: ");
        __sb.Append(PackName);
      }
      if (__isset.hasBanner == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HasBanner: ");
        __sb.Append(HasBanner);
      }
      if ((BannerText != null) && (__isset.bannerText == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BannerText: ");
        __sb.Append(BannerText);
      }
      if ((BannerColor != null) && (__isset.bannerColor == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BannerColor: ");
        // The colour is printed through its own ToString.
        __sb.Append(BannerColor== null ? "<null>" : BannerColor.ToString());
      }
      if (__isset.tagEnabled == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagEnabled: ");
        __sb.Append(TagEnabled);
      }
      if ((TagValue != null) && (__isset.tagValue == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagValue: ");
        __sb.Append(TagValue);
      }
      if ((TagText != null) && (__isset.tagText == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TagText: ");
        __sb.Append(TagText);
      }
      // SortIndex prints even when 0, as long as its flag is set.
      if (__isset.sortIndex == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SortIndex: ");
        __sb.Append(SortIndex);
      }
      if (__isset.highlightedBackgroud == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighlightedBackgroud: ");
        __sb.Append(HighlightedBackgroud);
      }
      if ((PackIconCurrencySprite != null) && (__isset.packIconCurrencySprite == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconCurrencySprite: ");
        __sb.Append(PackIconCurrencySprite);
      }
      if ((PackIconCharacterId != null) && (__isset.packIconCharacterId == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconCharacterId: ");
        __sb.Append(PackIconCharacterId);
      }
      if ((PackIconGearVisual1Id != null) && (__isset.packIconGearVisual1Id == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconGearVisual1Id: ");
        __sb.Append(PackIconGearVisual1Id);
      }
      if ((PackIconGearVisual2Id != null) && (__isset.packIconGearVisual2Id == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackIconGearVisual2Id: ");
        __sb.Append(PackIconGearVisual2Id);
      }
      // A flagged but false RebateTagEnabled prints as False rather than being left out.
      if (__isset.rebateTagEnabled == true) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagEnabled: ");
        __sb.Append(RebateTagEnabled);
      }
      if ((RebateTagValue != null) && (__isset.rebateTagValue == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagValue: ");
        __sb.Append(RebateTagValue);
      }
      if ((RebateTagText != null) && (__isset.rebateTagText == true)) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RebateTagText: ");
        __sb.Append(RebateTagText);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
