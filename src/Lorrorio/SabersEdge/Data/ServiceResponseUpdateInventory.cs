/*
 * Represents a reply with no payload: Isset is empty and there are no fields. Read still walks the
 * stream to the stop marker, skipping each field it meets so any data a sender includes is
 * consumed, and Write produces only the stop marker. ToString always returns
 * "ServiceResponseUpdateInventory()".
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
  public partial class ServiceResponseUpdateInventory : TAbstractBase, TBase
  {

    public Isset __isset;


    [Serializable]
    public struct Isset {
    }

    public ServiceResponseUpdateInventory() {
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
          // Every id lands here, so whatever fields arrive are read past and dropped.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseUpdateInventory");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseUpdateInventory(");
      bool __first = true;
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
