/*
 * Defines a timed offer linking a character to an in-app purchase item, exchanged as a Thrift
 * struct. It holds the strings Id, CharacterId and IapItemId (IDs 1 to 3), a double Duration (4)
 * and a bool Active (5). The Character and IAPItem properties turn the two id strings into objects
 * on demand through PartialHelper.GetComponent and keep each result once it is found. Setters mark
 * __isset flags and Read assigns through them. Write and ToString both consult the flags, but
 * Write treats the string fields differently from the value fields.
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
  public partial class PromotionData : TAbstractBase, TBase, IComponent
  {
    private Character _character;
    private IAPItem _iapItem;

    /// <summary>
    /// The character template the offer is about.
    /// </summary>
    public Character Character
    {
      // Caching relies on ??, so a null lookup result is not stored and is retried on the next
      // access. Once an object is found, it stays even if CharacterId changes.
      get { return _character ?? (_character = PartialHelper.GetComponent<Character>(CharacterId)); }
    }

    /// <summary>
    /// The pack sold by the offer; its reward's first character entry gives the gear set level
    /// that the offer raises the character to.
    /// </summary>
    public IAPItem IAPItem
    {
      // Same caching as Character, keyed by IapItemId.
      get { return _iapItem ?? (_iapItem = PartialHelper.GetComponent<IAPItem>(IapItemId)); }
    }

    private string _id;
    private string _characterId;
    private string _iapItemId;
    private double _duration;
    private bool _active;

    /// <summary>
    /// Public struct field. Setting a flag here directly bypasses the setters; it changes which
    /// strings Write and ToString include and whether ToString shows Duration and Active.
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

    public string CharacterId
    {
      get
      {
        return _characterId;
      }
      set
      {
        __isset.characterId = true;
        this._characterId = value;
      }
    }

    public string IapItemId
    {
      get
      {
        return _iapItemId;
      }
      set
      {
        __isset.iapItemId = true;
        this._iapItemId = value;
      }
    }

    public double Duration
    {
      get
      {
        return _duration;
      }
      set
      {
        __isset.duration = true;
        this._duration = value;
      }
    }

    public bool Active
    {
      get
      {
        return _active;
      }
      set
      {
        __isset.active = true;
        this._active = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool characterId;
      public bool iapItemId;
      public bool duration;
      public bool active;
    }

    public PromotionData() {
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
            if (field.Type == TType.String) {
              CharacterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              IapItemId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Duration must arrive as a double and Active as a bool. An i32 duration, for example,
          // is skipped, leaving Duration at 0 with its flag clear.
          case 4:
            if (field.Type == TType.Double) {
              Duration = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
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
      TStruct struc = new TStruct("PromotionData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The three strings are optional on the wire: each is sent only when it is non-null and
      // marked.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (CharacterId != null && __isset.characterId) {
        field.Name = "characterId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterId);
        oprot.WriteFieldEnd();
      }
      if (IapItemId != null && __isset.iapItemId) {
        field.Name = "iapItemId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IapItemId);
        oprot.WriteFieldEnd();
      }
      // Duration and Active are written even when their flags are false. An object read from a
      // stream without field 5 still sends active = false, and a reader of that output will then
      // see the active flag as set.
      field.Name = "duration";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Duration);
      oprot.WriteFieldEnd();
      field.Name = "active";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Active);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PromotionData(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (CharacterId != null && __isset.characterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterId: ");
        __sb.Append(CharacterId);
      }
      if (IapItemId != null && __isset.iapItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IapItemId: ");
        __sb.Append(IapItemId);
      }
      // Unlike Write, ToString prints Duration and Active only when they are flagged. A fresh
      // PromotionData prints "PromotionData()", yet Write would still emit both values.
      if (__isset.duration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Duration: ");
        __sb.Append(Duration);
      }
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
