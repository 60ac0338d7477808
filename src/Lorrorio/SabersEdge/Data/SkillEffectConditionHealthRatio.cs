/*
 * Defines a skill-effect condition that compares a character's remaining health fraction against a
 * threshold, and carries the Thrift code for its five fields. Test chooses the acting character or
 * the target according to OnSelf, divides Health by MaxHealth, and applies the configured
 * comparison. It rejects dead characters regardless of that comparison. GetDescription formats the
 * threshold as a whole-number percent into the localized text. Setters raise __isset flags. Write
 * always emits the three value-type fields but emits the strings only when non-null.
 */
using Lorrorio.Localization;
using System;
using System.Text;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionHealthRatio : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Compared directly against Health divided by MaxHealth, so it is on a 0 to 1 scale: 0.25
    /// means a quarter of maximum health.
    /// </summary>
    private double _percentage;
    private OperatorType _operator;
    /// <summary>
    /// When true, the acting character's health is checked; when false, the target's.
    /// </summary>
    private bool _onSelf;

    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
      public bool percentage;
      public bool @operator;
      public bool onSelf;
    }

    public Isset __isset;

    public SkillEffectConditionHealthRatio()
    {
    }

    bool ISkillEffectCondition.Test(ConditionInfos infos)
    {
      Character character = OnSelf ? infos.Character.Character : infos.Target.Character;
      // Both operands are cast to float, so the division keeps its fraction: Health 30 and
      // MaxHealth 120 give 0.25. With MaxHealth 0 the float division gives infinity or NaN instead
      // of throwing, and NaN fails every comparison below.
      float remainingHealthRatio = (float)character.Health / (float)character.MaxHealth;

      // Stays false for any OperatorType outside the four cases handled here.
      bool result = false;
      switch(Operator)
      {
        // With a ratio of 0.25 and a Percentage of 0.25, Lower yields false and LowerOrEqual
        // yields true. The float ratio is widened to double for the comparison, so 0.1f does not
        // exactly equal a Percentage of 0.1.
        case OperatorType.Greater: result = remainingHealthRatio > Percentage; break;
        case OperatorType.GreaterOrEqual: result = remainingHealthRatio >= Percentage; break;
        case OperatorType.Lower: result = remainingHealthRatio < Percentage; break;
        case OperatorType.LowerOrEqual: result = remainingHealthRatio <= Percentage; break;
      }

      // A dead character never satisfies the condition, whatever the operator and ratio.
      result = result && !character.IsDead;

      return result;
    }

    string ISkillEffectCondition.GetDescription()
    {
      if (string.IsNullOrEmpty(DescLocKey))
        return string.Empty;
      else
        return String.Format(Localization.Localization.GetString(DescLocKey), Convert.ToInt32(Percentage * 100));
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

    public double Percentage
    {
      get
      {
        return _percentage;
      }
      set
      {
        __isset.percentage = true;
        this._percentage = value;
      }
    }

    public OperatorType Operator
    {
      get
      {
        return _operator;
      }
      set
      {
        __isset.@operator = true;
        this._operator = value;
      }
    }

    public bool OnSelf
    {
      get
      {
        return _onSelf;
      }
      set
      {
        __isset.onSelf = true;
        this._onSelf = value;
      }
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatches by ID in any order. Here descLocKey is 5, percentage is 2, operator is 3 and
        // onSelf is 4, matching the IDs that Write emits.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Double) {
              Percentage = iprot.ReadDouble();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast without a range check, so an out-of-range value is stored and
              // makes Test return false.
              Operator = (OperatorType)iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              OnSelf = iprot.ReadBool();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs, and known IDs with an unexpected wire type, are skipped, and the
            // property keeps its earlier value.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectConditionHealthRatio");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // The three value-type fields are written on every call, even when never assigned. An
      // unconfigured instance therefore serializes Percentage 0, the default OperatorType and
      // OnSelf false.
      field.Name = "percentage";
      field.Type = Thrift.Protocol.TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Percentage);
      oprot.WriteFieldEnd();
      field.Name = "operator";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Operator);
      oprot.WriteFieldEnd();
      field.Name = "onSelf";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(OnSelf);
      oprot.WriteFieldEnd();
      // Written last because its ID is 5, and only when non-null.
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectConditionHealthRatio(");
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
      // Value-type fields print only when their flag is set, so the default values that Write
      // still emits do not appear here unless they were assigned.
      if (__isset.percentage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Percentage: ");
        __sb.Append(Percentage);
      }
      if (__isset.@operator) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Operator: ");
        __sb.Append(Operator);
      }
      if (__isset.onSelf) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OnSelf: ");
        __sb.Append(OnSelf);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
