/*
 * Request payload with one optional string, Bounty_id, sent as Thrift field 1 of type String. The
 * property setter records the assignment in __isset. Read assigns through that setter, so a
 * decoded object reports the field as set. Write and ToString include the field only when it is
 * both flagged and non-null, and unexpected fields are skipped while reading.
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
  public partial class ServiceRequestClaimDailyBountyReward : TAbstractBase, TBase
  {
    private string _bounty_id;

    public Isset __isset;

    public string Bounty_id
    {
      get
      {
        return _bounty_id;
      }
      set
      {
        // Null still counts as assigned here; the later null checks are what keep it out of the
        // output.
        __isset.bounty_id = true;
        this._bounty_id = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool bounty_id;
    }

    public ServiceRequestClaimDailyBountyReward() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Stops at the Stop marker. A field 1 that is not a string falls to Skip, just as an
        // unknown ID does, so Bounty_id keeps its earlier value.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Bounty_id = iprot.ReadString();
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
      TStruct struc = new TStruct("ServiceRequestClaimDailyBountyReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Nothing but the Stop marker is written when the ID is unset or null, so the encoded struct
      // is then empty.
      if (Bounty_id != null && __isset.bounty_id) {
        field.Name = "bounty_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Bounty_id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestClaimDailyBountyReward(");
      bool __first = true;
      // Bounty_id "b1" gives "ServiceRequestClaimDailyBountyReward(Bounty_id: b1)".
      if (Bounty_id != null && __isset.bounty_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bounty_id: ");
        __sb.Append(Bounty_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
