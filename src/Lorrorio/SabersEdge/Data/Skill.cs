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
  public partial class Skill : TAbstractBase, TBase, IComponent
  {
    private string _id;
    private SkillLevelsInfo _skillLevelsInfo;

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

    public SkillLevelsInfo SkillLevelsInfo
    {
      get
      {
        return _skillLevelsInfo;
      }
      set
      {
        __isset.skillLevelsInfo = true;
        this._skillLevelsInfo = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool skillLevelsInfo;
    }

    public Skill() {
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
            if (field.Type == TType.Struct) {
              SkillLevelsInfo = new SkillLevelsInfo();
              SkillLevelsInfo.Read(iprot);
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
      TStruct struc = new TStruct("Skill");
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
      if (SkillLevelsInfo != null && __isset.skillLevelsInfo) {
        field.Name = "skillLevelsInfo";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SkillLevelsInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Skill(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (SkillLevelsInfo != null && __isset.skillLevelsInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillLevelsInfo: ");
        __sb.Append(SkillLevelsInfo);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
