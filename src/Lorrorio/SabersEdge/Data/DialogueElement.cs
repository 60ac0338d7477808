/*
 * Describes one line of dialogue (the speaker, an alternative name key, the text key and the side
 * it appears on) and serializes it with Thrift. Read walks the incoming fields by id until the
 * stop marker and assigns through the setters, so each Isset flag is raised as values arrive.
 * Write sends the three strings only when they are both flagged and non-null, while Side always
 * goes out. ToString applies the same checks, but it lists Side only once Side has been assigned.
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
  public partial class DialogueElement : TAbstractBase, TBase
  {
    private string _character;
    private string _characterAltNameLocId;
    private string _localizationKey;
    private DialogueSide _side;

    /// <summary>
    /// There is one flag per field, and the setters turn it on; assigning null to a string still
    /// sets its flag, which is why Write and ToString also test for null.
    /// </summary>
    public Isset __isset;

    public string Character
    {
      get
      {
        return _character;
      }
      set
      {
        __isset.character = true;
        this._character = value;
      }
    }

    public string CharacterAltNameLocId
    {
      get
      {
        return _characterAltNameLocId;
      }
      set
      {
        __isset.characterAltNameLocId = true;
        this._characterAltNameLocId = value;
      }
    }

    public string LocalizationKey
    {
      get
      {
        return _localizationKey;
      }
      set
      {
        __isset.localizationKey = true;
        this._localizationKey = value;
      }
    }

    public DialogueSide Side
    {
      get
      {
        return _side;
      }
      set
      {
        __isset.side = true;
        this._side = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character;
      public bool characterAltNameLocId;
      public bool localizationKey;
      public bool side;
    }

    public DialogueElement() {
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
              Character = iprot.ReadString();
            } else { 
              // A known id that arrives with an unexpected wire type is skipped rather than read,
              // so that property stays unset.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CharacterAltNameLocId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The enum travels as a 32-bit integer, and the number read is cast to DialogueSide
              // as it stands.
              Side = (DialogueSide)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids this class does not know are skipped, so data that carries extra fields still
          // reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DialogueElement");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Character != null && __isset.character) {
        field.Name = "character";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character);
        oprot.WriteFieldEnd();
      }
      if (CharacterAltNameLocId != null && __isset.characterAltNameLocId) {
        field.Name = "characterAltNameLocId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterAltNameLocId);
        oprot.WriteFieldEnd();
      }
      if (LocalizationKey != null && __isset.localizationKey) {
        field.Name = "localizationKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationKey);
        oprot.WriteFieldEnd();
      }
      // Side has no null check and no flag check: an element whose side was never assigned writes
      // the enum's default, the value 0.
      field.Name = "side";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Side);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DialogueElement(");
      bool __first = true;
      // A comma goes in only before parts after the first one printed, so an element with nothing
      // set prints as DialogueElement().
      if (Character != null && __isset.character) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character: ");
        __sb.Append(Character);
      }
      if (CharacterAltNameLocId != null && __isset.characterAltNameLocId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterAltNameLocId: ");
        __sb.Append(CharacterAltNameLocId);
      }
      if (LocalizationKey != null && __isset.localizationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationKey: ");
        __sb.Append(LocalizationKey);
      }
      if (__isset.side) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Side: ");
        __sb.Append(Side);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
