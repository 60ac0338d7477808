/*
 * Holds one integer progress value for a daily bounty entry and moves it through a Thrift
 * protocol. Read fills it from field 1, Write sends it, and ToString prints it; the Isset flag
 * records whether Progress was ever assigned, and only ToString consults it.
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
  public partial class DailyBountyStateItem : TAbstractBase, TBase
  {
    private int _progress;

    /// <summary>
    /// Raised by the Progress setter, including when Read assigns it, and never lowered again;
    /// assigning 0 still marks the field as set.
    /// </summary>
    public Isset __isset;

    public int Progress
    {
      get
      {
        return _progress;
      }
      set
      {
        __isset.progress = true;
        this._progress = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool progress;
    }

    public DailyBountyStateItem() {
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
              Progress = iprot.ReadI32();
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
      TStruct struc = new TStruct("DailyBountyStateItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "progress";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Progress is written whether or not its flag is set, so an item never assigned goes out as
      // 0 rather than being left out.
      oprot.WriteI32(Progress);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DailyBountyStateItem(");
      bool __first = true;
      if (__isset.progress) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Progress: ");
        __sb.Append(Progress);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
