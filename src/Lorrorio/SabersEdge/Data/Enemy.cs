/*
 * Describes an enemy (an id, the id of its character, a behavior type and per-ability modifiers)
 * and moves it to and from a Thrift protocol. It also holds a Character object that is either set
 * directly or looked up from CharacterId on first use, and this object is never serialized.
 * Setters raise __isset flags that Write and ToString consult for the reference fields.
 * BehaviorType is written always.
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
  public partial class Enemy : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Cache behind the Character property. Null means unresolved, so a lookup that yields null is
    /// tried again on the next access.
    /// </summary>
    private Character _character;

    /// <summary>
    /// Resolved from CharacterId on first access. Setting it (as the multiplayer encounters do with
    /// an opponent's character) replaces the cached value only; CharacterId is left as it is.
    /// </summary>
    public Character Character
    {
      // The lookup runs only while the cache is null, so later changes to CharacterId, including
      // those made by Read, do not refresh a cached Character. Assigning null empties the cache,
      // and the next get resolves from CharacterId again.
      get { return _character ?? (_character = PartialHelper.GetComponent<Character>(CharacterId)); }
      set { _character = value; }
    }

    private string _id;
    private string _characterId;
    private BehaviorType _behaviorType;
    private Dictionary<AbilityType, double> _actionModifiers;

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

    public BehaviorType BehaviorType
    {
      get
      {
        return _behaviorType;
      }
      set
      {
        __isset.behaviorType = true;
        this._behaviorType = value;
      }
    }

    public Dictionary<AbilityType, double> ActionModifiers
    {
      get
      {
        return _actionModifiers;
      }
      set
      {
        __isset.actionModifiers = true;
        this._actionModifiers = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool characterId;
      public bool behaviorType;
      public bool actionModifiers;
    }

    public Enemy() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop type ends the struct; every other header leads to exactly one value, which is
        // read or skipped.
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
            if (field.Type == TType.I32) {
              // The raw I32 is cast without checking, so a number with no matching BehaviorType
              // member is kept as that number.
              BehaviorType = (BehaviorType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one. Keys arrive as I32 and are cast to
                // AbilityType in the same unchecked way.
                ActionModifiers = new Dictionary<AbilityType, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  AbilityType _key3;
                  double _val4;
                  _key3 = (AbilityType)iprot.ReadI32();
                  _val4 = iprot.ReadDouble();
                  // The indexer overwrites, so a key repeated on the wire keeps its last value:
                  // entries (2, 1.5) then (2, 0.8) leave 0.8.
                  ActionModifiers[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("Enemy");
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
      if (CharacterId != null && __isset.characterId) {
        field.Name = "characterId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterId);
        oprot.WriteFieldEnd();
      }
      // Written even when unset, so a never-assigned BehaviorType goes out as 0 and reads back as
      // flagged.
      field.Name = "behaviorType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)BehaviorType);
      oprot.WriteFieldEnd();
      if (ActionModifiers != null && __isset.actionModifiers) {
        field.Name = "actionModifiers";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, Double values and the current count. Each key is written
          // followed by its value, fetched through the indexer.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, ActionModifiers.Count));
          foreach (AbilityType _iter5 in ActionModifiers.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteDouble(ActionModifiers[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Enemy(");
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
      if (__isset.behaviorType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BehaviorType: ");
        __sb.Append(BehaviorType);
      }
      // Append on the dictionary calls its ToString, so the text shows the type name rather than
      // the modifiers.
      if (ActionModifiers != null && __isset.actionModifiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionModifiers: ");
        __sb.Append(ActionModifiers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
