/*
 * Carries one boolean, Is_new_subscription_day, encoded as Thrift field 1. Read sets it through
 * the property, which also raises its __isset flag; Write sends it unconditionally; ToString
 * includes it only when the flag is up. A field 1 with a type other than bool, and every other id,
 * is skipped, so the value and flag stay as they were.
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
  public partial class ServiceResponseStoreSubscriptionTick : TAbstractBase, TBase
  {
    private bool _is_new_subscription_day;

    public Isset __isset;

    public bool Is_new_subscription_day
    {
      get
      {
        return _is_new_subscription_day;
      }
      set
      {
        __isset.is_new_subscription_day = true;
        this._is_new_subscription_day = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool is_new_subscription_day;
    }

    public ServiceResponseStoreSubscriptionTick() {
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
            if (field.Type == TType.Bool) {
              Is_new_subscription_day = iprot.ReadBool();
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
      TStruct struc = new TStruct("ServiceResponseStoreSubscriptionTick");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "is_new_subscription_day";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Sent even when never assigned, as false; a receiver using this struct's Read then marks it
      // set, so its ToString shows a value the sender never set.
      oprot.WriteBool(Is_new_subscription_day);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseStoreSubscriptionTick(");
      bool __first = true;
      // Example: after Read of field 1 = true this prints
      // "ServiceResponseStoreSubscriptionTick(Is_new_subscription_day: True)".
      if (__isset.is_new_subscription_day) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Is_new_subscription_day: ");
        __sb.Append(Is_new_subscription_day);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
