/*
 * Describes one rarity level as a Thrift record: its level, a ModifierPOW number and three colours
 * for a frame and for the top and bottom of a text gradient, plus static lookups and Unity colour
 * views. The static getters pick the character or gear rarity list from DataManager's game
 * configuration and share Find, which returns the first entry for the requested level. The
 * FrameColor, TextGradientColorTop and TextGradientColorBottom getters convert the stored Color
 * records on each access, without caching. Read builds a fresh Color for each colour field and
 * passes the protocol to its Read; Write delegates to each flagged, non-null colour in the same
 * way.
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
  public partial class RarityLevelConfiguration : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The configuration of the given rarity among the characters' rarity levels
    /// (GameConfiguration.CharacterConfiguration), or null.
    /// </summary>
    public static RarityLevelConfiguration GetCharacterRarityConfiguration(RarityLevel rarity)
    {
      CharacterConfiguration configuration = DataManager.Instance.GameConfiguration.CharacterConfiguration;
      // A missing character configuration is turned into a null list, which Find maps to a null
      // result instead of dereferencing it.
      return Find(configuration == null ? null : configuration.RarityLevels, rarity);
    }

    /// <summary>
    /// The configuration of the given rarity among the gear's rarity levels
    /// (GameConfiguration.GearConfiguration), or null.
    /// </summary>
    public static RarityLevelConfiguration GetGearRarityConfiguration(RarityLevel rarity)
    {
      GearConfiguration configuration = DataManager.Instance.GameConfiguration.GearConfiguration;
      return Find(configuration == null ? null : configuration.RarityLevels, rarity);
    }

    /// <summary>
    /// Returns the first entry whose RarityLevel equals the requested one, so when levels repeat,
    /// the earliest in the list wins; a null list or no match gives null.
    /// </summary>
    private static RarityLevelConfiguration Find(List<RarityLevelConfiguration> levels, RarityLevel rarity)
    {
      return levels == null ? null : levels.FirstOrDefault(level => level.RarityLevel == rarity);
    }

    /// <summary>
    /// The colours below turn the 0-255 channels of the data into Unity's 0-1 floats; an unset
    /// colour is transparent black.
    /// </summary>
    public UnityEngine.Color FrameColor
    {
      // Converted anew on every read, so a change to FrameColorData shows up immediately.
      get { return ToUnityColor(FrameColorData); }
    }

    public UnityEngine.Color TextGradientColorTop
    {
      get { return ToUnityColor(TextGradientColorTopData); }
    }

    public UnityEngine.Color TextGradientColorBottom
    {
      get { return ToUnityColor(TextGradientColorBottomData); }
    }

    /// <summary>
    /// Example: a colour with R 255, G 128, B 0 and A 255 becomes (1, about 0.502, 0, 1); dividing
    /// by the float literal 255.0f keeps each division in floating point.
    /// </summary>
    private static UnityEngine.Color ToUnityColor(Color color)
    {
      if (color == null)
      {
        // The null check comes before any channel is read, so a colour field missing from the data
        // does not throw here.
        return new UnityEngine.Color(0f, 0f, 0f, 0f);
      }

      return new UnityEngine.Color(color.R / 255.0f, color.G / 255.0f, color.B / 255.0f, color.A / 255.0f);
    }

    private string _id;
    private RarityLevel _rarityLevel;
    private double _modifierPOW;
    private Color _frameColorData;
    private Color _textGradientColorTopData;
    private Color _textGradientColorBottomData;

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

    public double ModifierPOW
    {
      get
      {
        return _modifierPOW;
      }
      set
      {
        __isset.modifierPOW = true;
        this._modifierPOW = value;
      }
    }

    public Color FrameColorData
    {
      get
      {
        return _frameColorData;
      }
      set
      {
        __isset.frameColorData = true;
        this._frameColorData = value;
      }
    }

    public Color TextGradientColorTopData
    {
      get
      {
        return _textGradientColorTopData;
      }
      set
      {
        __isset.textGradientColorTopData = true;
        this._textGradientColorTopData = value;
      }
    }

    public Color TextGradientColorBottomData
    {
      get
      {
        return _textGradientColorBottomData;
      }
      set
      {
        __isset.textGradientColorBottomData = true;
        this._textGradientColorBottomData = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool rarityLevel;
      public bool modifierPOW;
      public bool frameColorData;
      public bool textGradientColorTopData;
      public bool textGradientColorBottomData;
    }

    public RarityLevelConfiguration() {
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
              // Any 32-bit value is cast to RarityLevel without a check; Find then compares
              // against it with plain enum equality.
              RarityLevel = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              // Read only when the wire type is Double; otherwise ModifierPOW keeps its previous
              // value.
              ModifierPOW = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // The nested Color reads its own struct from the same protocol, so the outer loop
            // resumes right after that struct.
            if (field.Type == TType.Struct) {
              // Assigning before reading flags the field and replaces any earlier colour object
              // instead of changing it in place.
              FrameColorData = new Color();
              FrameColorData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              TextGradientColorTopData = new Color();
              TextGradientColorTopData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              TextGradientColorBottomData = new Color();
              TextGradientColorBottomData.Read(iprot);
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
    /// Writes fields in id order: rarityLevel and modifierPOW always, even unset as 0 and 0.0, and
    /// each colour only when it is flagged and non-null, as a nested struct between WriteFieldBegin
    /// and WriteFieldEnd.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RarityLevelConfiguration");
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
      field.Name = "rarityLevel";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)RarityLevel);
      oprot.WriteFieldEnd();
      field.Name = "modifierPOW";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ModifierPOW);
      oprot.WriteFieldEnd();
      if (FrameColorData != null && __isset.frameColorData) {
        field.Name = "frameColorData";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        FrameColorData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TextGradientColorTopData != null && __isset.textGradientColorTopData) {
        field.Name = "textGradientColorTopData";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        TextGradientColorTopData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TextGradientColorBottomData != null && __isset.textGradientColorBottomData) {
        field.Name = "textGradientColorBottomData";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        TextGradientColorBottomData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Shows flagged fields only; each colour is added through its own ToString.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RarityLevelConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.rarityLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevel: ");
        __sb.Append(RarityLevel);
      }
      // ModifierPOW is shown on its flag alone, so a set value of 0 still appears.
      if (__isset.modifierPOW) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModifierPOW: ");
        __sb.Append(ModifierPOW);
      }
      if (FrameColorData != null && __isset.frameColorData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrameColorData: ");
        __sb.Append(FrameColorData);
      }
      if (TextGradientColorTopData != null && __isset.textGradientColorTopData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextGradientColorTopData: ");
        __sb.Append(TextGradientColorTopData);
      }
      if (TextGradientColorBottomData != null && __isset.textGradientColorBottomData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TextGradientColorBottomData: ");
        __sb.Append(TextGradientColorBottomData);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
