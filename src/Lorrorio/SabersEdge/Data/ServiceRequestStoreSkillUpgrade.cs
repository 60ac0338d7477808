/*
 * Carries Character_id and Skill_id strings plus an AbilityType value as Thrift fields 1, 2 and 3,
 * with the enum sent as an I32. The string fields are written only when flagged in __isset and
 * non-null. Skill_type is written every time, so an unset instance sends the integer 0. Read
 * assigns through the setters, flagging each field it finds, and ToString includes Skill_type only
 * when its flag is set.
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
  public partial class ServiceRequestStoreSkillUpgrade : TAbstractBase, TBase
  {
    private string _character_id;
    private string _skill_id;
    private AbilityType _skill_type;

    public Isset __isset;

    public string Character_id
    {
      get
      {
        return _character_id;
      }
      set
      {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    public string Skill_id
    {
      get
      {
        return _skill_id;
      }
      set
      {
        __isset.skill_id = true;
        this._skill_id = value;
      }
    }

    /// <summary>
    /// The default is the integer 0 cast to AbilityType, and __isset.skill_type is the only way to
    /// tell that default apart from an assigned value.
    /// </summary>
    public AbilityType Skill_type
    {
      get
      {
        return _skill_type;
      }
      set
      {
        __isset.skill_type = true;
        this._skill_type = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool skill_id;
      public bool skill_type;
    }

    public ServiceRequestStoreSkillUpgrade() {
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
              Character_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Skill_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The integer is cast directly to AbilityType; for example, a wire value of 2
              // becomes (AbilityType)2.
              Skill_type = (AbilityType)iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestStoreSkillUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Character_id != null && __isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Skill_id != null && __isset.skill_id) {
        field.Name = "skill_id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Skill_id);
        oprot.WriteFieldEnd();
      }
      // This field is not guarded by __isset, so field 3 is always on the wire, and the reading
      // side therefore sees skill_type as set.
      field.Name = "skill_type";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The enum is cast back to int, mirroring the cast in Read, so a value round-trips to the
      // same number.
      oprot.WriteI32((int)Skill_type);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreSkillUpgrade(");
      bool __first = true;
      // Character_id and Skill_id are printed only when flagged and non-null, the same test Write
      // uses for them.
      if (Character_id != null && __isset.character_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_id: ");
        __sb.Append(Character_id);
      }
      if (Skill_id != null && __isset.skill_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Skill_id: ");
        __sb.Append(Skill_id);
      }
      if (__isset.skill_type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Skill_type: ");
        // Append(object) calls the enum's ToString, which gives the member name, or the number
        // when no member matches.
        __sb.Append(Skill_type);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
