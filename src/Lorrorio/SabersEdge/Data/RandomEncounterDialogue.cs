/*
 * Represents a random encounter dialogue by its id alone, as a Thrift record whose only field is a
 * string at id 1. Read sets Id through its setter, which flags it in __isset. Write and ToString
 * include the id only when it is both flagged and non-null, so an instance without an id
 * serialises as an empty struct.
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
  public partial class RandomEncounterDialogue : TAbstractBase, TBase, IComponent
  {
    private string _id;

    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Assigning null still sets the flag, but Write then leaves the field out because of its
        // own null check.
        __isset.id = true;
        this._id = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
    }

    public RandomEncounterDialogue() {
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
          // Any other field id is skipped, so input that carries extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RandomEncounterDialogue");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RandomEncounterDialogue(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
