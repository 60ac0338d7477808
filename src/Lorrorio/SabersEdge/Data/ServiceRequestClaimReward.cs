/*
 * Request payload with one optional string, Reward_id, encoded as field 1. The setter raises
 * __isset.reward_id whenever a value is assigned, including when Read decodes one. Write emits the
 * field only for a flagged, non-null value. Read discards any field other than a string field 1
 * with TProtocolUtil.Skip, and ToString prints the field only under the same test Write uses.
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
  public partial class ServiceRequestClaimReward : TAbstractBase, TBase
  {
    private string _reward_id;

    public Isset __isset;

    public string Reward_id
    {
      get
      {
        return _reward_id;
      }
      set
      {
        // The flag is never cleared here; only direct writes to __isset can reset it.
        __isset.reward_id = true;
        this._reward_id = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool reward_id;
    }

    public ServiceRequestClaimReward() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header. Unknown IDs and a field 1 of the wrong type are
        // skipped so the next header can still be read.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Reward_id = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestClaimReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // If this block is skipped, the struct is written as just the Stop marker.
      if (Reward_id != null && __isset.reward_id) {
        field.Name = "reward_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Reward_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestClaimReward(");
      bool __first = true;
      // Reward_id "r" prints "ServiceRequestClaimReward(Reward_id: r)".
      if (Reward_id != null && __isset.reward_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reward_id: ");
        __sb.Append(Reward_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
