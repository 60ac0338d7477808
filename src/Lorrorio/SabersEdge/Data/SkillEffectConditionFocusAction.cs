/*
 * Defines a skill-effect condition that passes exactly when the focus flag in the condition inputs
 * is set, holding only an ID and an optional localization key. Both setters raise their __isset
 * flag. Read fills the properties through those setters from field IDs 1 and 2. Write emits only
 * the non-null properties, and ToString shows those that are flagged and non-null.
 */
using Lorrorio.Localization;
using System;
using System.Text;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class SkillEffectConditionFocusAction : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase, IComponent, ISkillEffectCondition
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

    public SkillEffectConditionFocusAction()
    {
    }

    /// <summary>
    /// The result comes straight from infos. Nothing stored on this object influences it.
    /// </summary>
    bool ISkillEffectCondition.Test(ConditionInfos infos)
    {
      return infos.IsFocus;
    }

    string ISkillEffectCondition.GetDescription()
    {
      // When no key is configured, an empty string is returned and no localization lookup happens.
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
        // Reads until the Stop marker, dispatching by ID in whatever order fields arrive. A
        // mismatched wire type is skipped and leaves the property unchanged.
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
            // Skipping unknown IDs keeps the reader aligned with the fields that follow.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SkillEffectConditionFocusAction");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Each property is written only when non-null, in ID order 1 then 2.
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
      StringBuilder __sb = new StringBuilder("SkillEffectConditionFocusAction(");
      bool __first = true;
      // Checks both the __isset flag and null. A property assigned null raises its flag but is
      // still not printed.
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
