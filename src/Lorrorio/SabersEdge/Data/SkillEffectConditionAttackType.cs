/*
 * Defines a skill-effect condition that passes when the attack's ability type is in a configured
 * list, together with the Thrift read and write code for its three fields. Each property setter
 * records the assignment in __isset. Read assigns through those setters, so after deserialization
 * the flags mark exactly the fields that arrived with the expected wire type. Write decides what
 * to emit from null checks alone. GetDescription turns the optional localization key into display
 * text.
 */
using Lorrorio.Localization;
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionAttackType : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Stays null until assigned or read. Test dereferences it, so an instance read from a stream
    /// without field 2 cannot be tested.
    /// </summary>
    private List<AbilityType> _abilityTypes;

    /// <summary>
    /// Holds one flag per field. A setter raises its flag even when the assigned value is null,
    /// which is why ToString also checks for null.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool abilityTypes;
    }

    public Isset __isset;

    public SkillEffectConditionAttackType()
    {
    }

    /// <summary>
    /// Performs a membership check on the configured list. An empty list matches no attack, and
    /// duplicate entries change nothing.
    /// </summary>
    bool ISkillEffectCondition.Test(ConditionInfos infos)
    {
      return AbilityTypes.Contains(infos.AbilityType);
    }

    string ISkillEffectCondition.GetDescription()
    {
      // A null or empty key produces an empty string and no lookup is made.
      if (string.IsNullOrEmpty(DescLocKey))
        return string.Empty;
      else
        return Localization.Localization.GetString(DescLocKey);
    }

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

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<AbilityType> AbilityTypes
    {
      get
      {
        return _abilityTypes;
      }
      set
      {
        __isset.abilityTypes = true;
        this._abilityTypes = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order and are dispatched by numeric ID until the Stop marker. The
      // IDs 1, 3 and 2 must stay in step with the IDs that Write emits.
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one, so reading into a reused instance does
                // not append to old entries.
                AbilityTypes = new List<AbilityType>();
                Thrift.Protocol.TList _list220 = iprot.ReadListBegin();
                for( int _i221 = 0; _i221 < _list220.Count; ++_i221)
                {
                  AbilityType _elem222;
                  // The int is cast without a range check, so a number with no matching
                  // AbilityType member is stored as it is and simply never matches in Test.
                  _elem222 = (AbilityType)iprot.ReadI32();
                  AbilityTypes.Add(_elem222);
                }
                iprot.ReadListEnd();
              }
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped instead of rejected, so a stream carrying extra fields still
          // loads.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectConditionAttackType");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null fields are left out entirely. Fields are written in ID order 1, 2, 3, although Read
      // accepts any order.
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (AbilityTypes != null) {
        field.Name = "abilityTypes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the count. For example, two entries give
          // (I32, 2), followed by two WriteI32 calls.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, AbilityTypes.Count));
          foreach (AbilityType _iter223 in AbilityTypes)
          {
            oprot.WriteI32((int)_iter223);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectConditionAttackType(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (AbilityTypes != null && __isset.abilityTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AbilityTypes: ");
        // Appending a List uses object.ToString, which prints the list's type name and not its
        // elements.
        __sb.Append(AbilityTypes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
