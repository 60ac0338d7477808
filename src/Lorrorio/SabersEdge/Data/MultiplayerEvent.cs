/*
 * Describes an event received over Thrift: an instance id, the id of its event definition and an
 * end date held as a double. Read and Write map these to field ids 1 to 3. The Event and
 * EventEndDate overrides turn the raw values into what the EventInfo base exposes: they resolve
 * the definition through PartialHelper and convert the end date through TimeTracker.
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
  public partial class MultiplayerEvent : EventInfo, TAbstractBase, TBase
  {
    private Event _event;

    /// <summary>
    /// Resolved from EventDefinitionId on first access; an event made in the game sets it directly.
    /// </summary>
    public override Event Event
    {
      // The resolved definition is cached in _event once found. A lookup that yields null caches
      // nothing and is retried on the next access. Changing EventDefinitionId afterwards does not
      // refresh a value already cached.
      get { return _event ?? (_event = PartialHelper.GetComponent<Event>(EventDefinitionId)); }
      set { _event = value; }
    }

    public override DateTime EventEndDate
    {
      // A missing or non-positive end date means the event has no end. With EndDate unset, or set
      // to 0 as Write produces for an unset value, the result is DateTime.MaxValue; only a value
      // above 0 is converted.
      get { return __isset.endDate && EndDate > 0 ? TimeTracker.ConvertServerDate(EndDate) : DateTime.MaxValue; }
    }

    private string _eventId;
    private string _eventDefinitionId;
    private double _endDate;

    public Isset __isset;

    public override string EventId
    {
      get
      {
        return _eventId;
      }
      set
      {
        __isset.eventId = true;
        this._eventId = value;
      }
    }

    public string EventDefinitionId
    {
      get
      {
        return _eventDefinitionId;
      }
      set
      {
        __isset.eventDefinitionId = true;
        this._eventDefinitionId = value;
      }
    }

    public double EndDate
    {
      get
      {
        return _endDate;
      }
      set
      {
        __isset.endDate = true;
        this._endDate = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool eventDefinitionId;
      public bool endDate;
    }

    public MultiplayerEvent() {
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
        // Fields are matched by id, not by order, so they may arrive in any sequence. A repeated
        // id overwrites the earlier value, and an id outside 1 to 3 is skipped.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              EventId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              EventDefinitionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              EndDate = iprot.ReadDouble();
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
      TStruct struc = new TStruct("MultiplayerEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (EventId != null && __isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventId);
        oprot.WriteFieldEnd();
      }
      if (EventDefinitionId != null && __isset.eventDefinitionId) {
        field.Name = "eventDefinitionId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EventDefinitionId);
        oprot.WriteFieldEnd();
      }
      // endDate is written without checking its flag, so an instance whose EndDate was never set
      // still sends 0, and the reader then marks it as set.
      field.Name = "endDate";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(EndDate);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MultiplayerEvent(");
      bool __first = true;
      if (EventId != null && __isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (EventDefinitionId != null && __isset.eventDefinitionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventDefinitionId: ");
        __sb.Append(EventDefinitionId);
      }
      // As a value type the end date needs no null test; only the flag decides whether it appears.
      if (__isset.endDate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EndDate: ");
        __sb.Append(EndDate);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
