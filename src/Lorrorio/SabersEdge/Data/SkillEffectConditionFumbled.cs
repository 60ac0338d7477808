/*
 * Defines a skill-effect condition that passes exactly when the fumble flag in the condition
 * inputs is set, and carries only an ID and an optional localization key. Setting either property
 * raises its __isset flag. Read assigns through those setters from field IDs 1 and 2. Write emits
 * the non-null properties in ID order, and ToString lists those that are flagged and non-null.
 */
using Lorrorio.Localization;
using System;
using System.Text;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionFumbled : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectCondition
  {
    private string _id;
    private string _descLocKey;

    [Serializable]
    public struct Isset
    {
      public bool id;
      public bool descLocKey;
    }

    public Isset __isset;

    public SkillEffectConditionFumbled()
    {
    }

    /// <summary>
    /// The outcome depends only on infos. The ID and the key play no part in the test.
    /// </summary>
    bool ISkillEffectCondition.Test(ConditionInfos infos)
    {
      return infos.IsFumbled;
    }

    string ISkillEffectCondition.GetDescription()
    {
      // A null or empty key short-circuits to an empty string before any lookup.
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

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        // Dispatches on field ID. Fields with an unexpected wire type are skipped instead of
        // throwing, and the property keeps its earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, so the reader stays positioned at the next field
            // header.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectConditionFumbled");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null properties are omitted. Nothing here depends on __isset.
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectConditionFumbled(");
      bool __first = true;
      // A field appears only when its flag is set and its value is non-null, with ", " inserted
      // between fields after the first.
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
