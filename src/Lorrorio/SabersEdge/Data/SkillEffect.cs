/*
 * Holds one skill effect as a Thrift struct: when it fires (trigger, and focus or normal
 * activation), whom it targets, and the ids of its effect types, conditions and buffs. Read fills
 * the fields from a protocol stream by field id, and Write emits them again. Each property setter
 * records in __isset that its field was given. The id lists are turned into objects only on demand
 * by EffectTypes, Conditions and Buffs, which cache what they resolve, while IsActive lets callers
 * pick the effects for a focus or a normal action.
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
  public partial class SkillEffect : TAbstractBase, TBase
  {
    /// <summary>
    /// Caches for the objects resolved from the id lists below; each stays null until its property
    /// is first read.
    /// </summary>
    private List<ISkillEffectType> _effectTypes;
    private List<ISkillEffectCondition> _conditions;
    private List<BuffData> _buffs;

    public List<ISkillEffectType> EffectTypes
    {
      // Resolved from EffectTypeIds on the first read and then kept, so later reads return the
      // same list object. When GetList returns null, an empty list is stored, so this getter never
      // returns null.
      get { return _effectTypes ?? (_effectTypes = PartialHelper.GetList<ISkillEffectType>(EffectTypeIds) ?? new List<ISkillEffectType>()); }
    }

    public List<ISkillEffectCondition> Conditions
    {
      // Same lazy, cached resolution as EffectTypes, from ConditionIds.
      get { return _conditions ?? (_conditions = PartialHelper.GetList<ISkillEffectCondition>(ConditionIds) ?? new List<ISkillEffectCondition>()); }
    }

    public List<BuffData> Buffs
    {
      // Same lazy, cached resolution, from BuffDataIds.
      get { return _buffs ?? (_buffs = PartialHelper.GetList<BuffData>(BuffDataIds) ?? new List<BuffData>()); }
    }

    /// <summary>
    /// Whether the effect fires for a focus action or a normal one.
    /// </summary>
    public bool IsActive(bool isFocus)
    {
      // Example: OnlyOnFocus gives true for a focus action and false for a normal one. Any
      // activation value other than the two restricted ones fires in both cases.
      switch (ActivationType)
      {
        case SkillEffectActivationType.OnlyOnFocus: return isFocus;
        case SkillEffectActivationType.OnlyOnNormal: return !isFocus;
        default: return true;
      }
    }

    private SkillTrigger _trigger;
    private SkillEffectActivationType _activationType;
    private TargetingType _targetingType;
    private List<string> _effectTypeIds;
    private List<string> _conditionIds;
    private List<string> _buffDataIds;

    /// <summary>
    /// One flag per field, set by the matching property setter and so also by Read. ToString
    /// consults every flag, while Write consults only those of the three lists.
    /// </summary>
    public Isset __isset;

    public SkillTrigger Trigger
    {
      get
      {
        return _trigger;
      }
      set
      {
        __isset.trigger = true;
        this._trigger = value;
      }
    }

    public SkillEffectActivationType ActivationType
    {
      get
      {
        return _activationType;
      }
      set
      {
        __isset.activationType = true;
        this._activationType = value;
      }
    }

    public TargetingType TargetingType
    {
      get
      {
        return _targetingType;
      }
      set
      {
        __isset.targetingType = true;
        this._targetingType = value;
      }
    }

    public List<string> EffectTypeIds
    {
      get
      {
        return _effectTypeIds;
      }
      set
      {
        __isset.effectTypeIds = true;
        this._effectTypeIds = value;
      }
    }

    public List<string> ConditionIds
    {
      get
      {
        return _conditionIds;
      }
      set
      {
        __isset.conditionIds = true;
        this._conditionIds = value;
      }
    }

    public List<string> BuffDataIds
    {
      get
      {
        return _buffDataIds;
      }
      set
      {
        __isset.buffDataIds = true;
        this._buffDataIds = value;
      }
    }


    /// <summary>
    /// Plain boolean flags, so a new SkillEffect starts with all of them false.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool trigger;
      public bool activationType;
      public bool targetingType;
      public bool effectTypeIds;
      public bool conditionIds;
      public bool buffDataIds;
    }

    public SkillEffect() {
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching each by its id, so their order in the stream
    /// does not matter. A field with an unknown id, or with an unexpected wire type, is skipped so
    /// the rest of the struct can still be read. Fields absent from the stream keep their current
    /// values.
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
            if (field.Type == TType.I32) {
              // Assigned through the property so that __isset.trigger becomes true. Any i32 is
              // accepted and cast to the enum as is.
              Trigger = (SkillTrigger)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ActivationType = (SkillEffectActivationType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TargetingType = (TargetingType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any previous one, and the setter flags the field before
                // the elements are added. An empty wire list therefore yields an empty list that
                // still counts as set.
                EffectTypeIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header, and each element is read as a string id.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  EffectTypeIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                ConditionIds = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  ConditionIds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                BuffDataIds = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  BuffDataIds.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are consumed with Skip so the stream stays aligned on the next field
          // header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every ReadFieldBegin, including the skipped fields, to keep begin and end
        // calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The three enum fields are written every time, whether or not they were set, so an unset one
    /// goes out as 0. The lists are written only when they are both non-null and flagged.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillEffect");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "trigger";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Trigger);
      oprot.WriteFieldEnd();
      field.Name = "activationType";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ActivationType);
      oprot.WriteFieldEnd();
      field.Name = "targetingType";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)TargetingType);
      oprot.WriteFieldEnd();
      if (EffectTypeIds != null && __isset.effectTypeIds) {
        field.Name = "effectTypeIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the element type and count, which Read uses to bound its loop.
          oprot.WriteListBegin(new TList(TType.String, EffectTypeIds.Count));
          foreach (string _iter10 in EffectTypeIds)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConditionIds != null && __isset.conditionIds) {
        field.Name = "conditionIds";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ConditionIds.Count));
          foreach (string _iter11 in ConditionIds)
          {
            oprot.WriteString(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffDataIds != null && __isset.buffDataIds) {
        field.Name = "buffDataIds";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, BuffDataIds.Count));
          foreach (string _iter12 in BuffDataIds)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and Read's loop exits on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Includes only fields whose flags are set, with ", " before each one after the first. For
    /// example, with only the trigger and activation type set, the output is SkillEffect(Trigger:
    /// X, ActivationType: Y). The lists also need to be non-null to appear.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffect(");
      bool __first = true;
      if (__isset.trigger) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Trigger: ");
        __sb.Append(Trigger);
      }
      if (__isset.activationType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivationType: ");
        __sb.Append(ActivationType);
      }
      if (__isset.targetingType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetingType: ");
        __sb.Append(TargetingType);
      }
      if (EffectTypeIds != null && __isset.effectTypeIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EffectTypeIds: ");
        __sb.Append(EffectTypeIds);
      }
      if (ConditionIds != null && __isset.conditionIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConditionIds: ");
        __sb.Append(ConditionIds);
      }
      if (BuffDataIds != null && __isset.buffDataIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffDataIds: ");
        __sb.Append(BuffDataIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
