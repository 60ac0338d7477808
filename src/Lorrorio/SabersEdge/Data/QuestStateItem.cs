/*
 * Carries a single quest state value as a one-field Thrift record: Read fills State from field 1
 * through its setter, which marks it present, while Write always emits field 1 whatever the flag
 * says and ToString shows it only when flagged.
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
  public partial class QuestStateItem : TAbstractBase, TBase
  {
    private QuestStateType _state;

    public Isset __isset;

    public QuestStateType State
    {
      get
      {
        return _state;
      }
      set
      {
        __isset.state = true;
        this._state = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool state;
    }

    public QuestStateItem() {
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
            if (field.Type == TType.I32) {
              // The raw 32-bit value is cast to QuestStateType without checking that it names a
              // defined member.
              State = (QuestStateType)iprot.ReadI32();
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
      TStruct struc = new TStruct("QuestStateItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written even when State was never assigned, in which case the default value 0 goes out.
      field.Name = "state";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("QuestStateItem(");
      bool __first = true;
      // With only one field, the __first check never adds a separator; an item whose state was
      // never set prints as QuestStateItem().
      if (__isset.state) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("State: ");
        __sb.Append(State);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
