/*
 * One character entry of a reward: the character id, a shard amount, an unlock flag and a gear set
 * level, read from and written to a Thrift protocol by field id. Setters raise __isset flags.
 * Write emits the id only when it is set and non-null, but it always writes the three value
 * fields; ToString shows each field only when it is flagged. Character resolves CharacterId lazily
 * and keeps the result.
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
  public partial class RewardCharacter : TAbstractBase, TBase
  {
    private Character _character;

    public Character Character
    {
      // Looks up the Character by CharacterId on first read and stores it. A null result is looked
      // up again on the next read, and a stored value is kept even if CharacterId changes.
      get { return _character ?? (_character = PartialHelper.GetComponent<Character>(CharacterId)); }
    }

    private string _characterId;
    private int _shardsQuantity;
    private bool _unlock;
    private int _gearSetLevel;

    /// <summary>
    /// Flags raised by the setters. Write checks only characterId, while ToString checks all four.
    /// </summary>
    public Isset __isset;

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

    public int ShardsQuantity
    {
      get
      {
        return _shardsQuantity;
      }
      set
      {
        __isset.shardsQuantity = true;
        this._shardsQuantity = value;
      }
    }

    public bool Unlock
    {
      get
      {
        return _unlock;
      }
      set
      {
        __isset.unlock = true;
        this._unlock = value;
      }
    }

    public int GearSetLevel
    {
      get
      {
        return _gearSetLevel;
      }
      set
      {
        __isset.gearSetLevel = true;
        this._gearSetLevel = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool characterId;
      public bool shardsQuantity;
      public bool unlock;
      public bool gearSetLevel;
    }

    public RewardCharacter() {
    }

    /// <summary>
    /// Reads until the Stop marker. Fields 2 and 4 must arrive as I32 and field 3 as Bool;
    /// otherwise they are skipped and keep their values, as do unknown ids.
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
              CharacterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ShardsQuantity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Unlock = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              GearSetLevel = iprot.ReadI32();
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
      TStruct struc = new TStruct("RewardCharacter");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The id is left out when it was never set or is null.
      if (CharacterId != null && __isset.characterId) {
        field.Name = "characterId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CharacterId);
        oprot.WriteFieldEnd();
      }
      // ShardsQuantity, Unlock and GearSetLevel are written whether or not they were set, so unset
      // ones go out as 0, false and 0. Reading that data back then marks all three as set.
      field.Name = "shardsQuantity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ShardsQuantity);
      oprot.WriteFieldEnd();
      field.Name = "unlock";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Unlock);
      oprot.WriteFieldEnd();
      field.Name = "gearSetLevel";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GearSetLevel);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardCharacter(");
      bool __first = true;
      if (CharacterId != null && __isset.characterId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterId: ");
        __sb.Append(CharacterId);
      }
      // Unlike Write, ToString skips value fields that were never assigned.
      if (__isset.shardsQuantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShardsQuantity: ");
        __sb.Append(ShardsQuantity);
      }
      if (__isset.unlock) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlock: ");
        __sb.Append(Unlock);
      }
      if (__isset.gearSetLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearSetLevel: ");
        __sb.Append(GearSetLevel);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
