/*
 * Describes a tip tied to a character profile and exchanges it as a Thrift struct of three
 * optional strings: Id (1), CharacterProfileInfoId (2) and TipLocalizationKey (3). Each setter
 * marks its __isset flag, and Read fills properties through the setters, so the flags follow what
 * the stream held. Write and ToString include a string only when it is non-null and marked. The
 * CharacterProfileInfo property turns the stored id into an object through
 * PartialHelper.GetComponent on first use.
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
  public partial class PrefightTip : TAbstractBase, TBase, IComponent
  {
    private CharacterProfileInfo _characterProfileInfo;

    /// <summary>
    /// The first non-null lookup result is kept in _characterProfileInfo and returned from then on,
    /// even if CharacterProfileInfoId is changed afterwards. While the lookup gives null, nothing
    /// is cached, so every access looks it up again.
    /// </summary>
    public CharacterProfileInfo CharacterProfileInfo
    {
      get { return _characterProfileInfo ?? (_characterProfileInfo = PartialHelper.GetComponent<CharacterProfileInfo>(CharacterProfileInfoId)); }
    }

    private string _id;
    private string _characterProfileInfoId;
    private string _tipLocalizationKey;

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

    public string CharacterProfileInfoId
    {
      get
      {
        return _characterProfileInfoId;
      }
      set
      {
        __isset.characterProfileInfoId = true;
        this._characterProfileInfoId = value;
      }
    }

    public string TipLocalizationKey
    {
      get
      {
        return _tipLocalizationKey;
      }
      set
      {
        __isset.tipLocalizationKey = true;
        this._tipLocalizationKey = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool characterProfileInfoId;
      public bool tipLocalizationKey;
    }

    public PrefightTip() {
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
        // Fields are matched by numeric ID, not by name. A known ID with a non-string type, or any
        // other ID, is skipped, so a stream carrying extra fields still reads.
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
              CharacterProfileInfoId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              TipLocalizationKey = iprot.ReadString();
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
      TStruct struc = new TStruct("PrefightTip");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in ID order. With only TipLocalizationKey set, the output holds field 3
      // followed by the stop marker.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (CharacterProfileInfoId != null && __isset.characterProfileInfoId) {
        field.Name = "characterProfileInfoId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterProfileInfoId);
        oprot.WriteFieldEnd();
      }
      if (TipLocalizationKey != null && __isset.tipLocalizationKey) {
        field.Name = "tipLocalizationKey";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TipLocalizationKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PrefightTip(");
      bool __first = true;
      // __first puts ", " only between printed entries: Id "a" and key "k" give "PrefightTip(Id:
      // a, TipLocalizationKey: k)".
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (CharacterProfileInfoId != null && __isset.characterProfileInfoId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterProfileInfoId: ");
        __sb.Append(CharacterProfileInfoId);
      }
      if (TipLocalizationKey != null && __isset.tipLocalizationKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TipLocalizationKey: ");
        __sb.Append(TipLocalizationKey);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
