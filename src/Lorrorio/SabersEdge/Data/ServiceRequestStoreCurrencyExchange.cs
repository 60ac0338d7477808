/*
 * Holds one integer, Amount, and exchanges it as Thrift field 1 of type I32. Unlike the
 * string-based requests, Write puts Amount on the wire every time, while ToString shows it only
 * when __isset.amount is true. A fresh instance therefore writes Amount 0 but prints
 * ServiceRequestStoreCurrencyExchange().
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
  public partial class ServiceRequestStoreCurrencyExchange : TAbstractBase, TBase
  {
    private int _amount;

    public Isset __isset;

    public int Amount
    {
      get
      {
        return _amount;
      }
      set
      {
        // Because int cannot be null, this flag is the only record of whether Amount was assigned;
        // otherwise the default 0 and an assigned 0 look the same.
        __isset.amount = true;
        this._amount = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool amount;
    }

    public ServiceRequestStoreCurrencyExchange() {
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
              Amount = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestStoreCurrencyExchange");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // There is no presence check here, so an instance whose Amount was never set writes field 1
      // with the value 0.
      field.Name = "amount";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Amount);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreCurrencyExchange(");
      bool __first = true;
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
