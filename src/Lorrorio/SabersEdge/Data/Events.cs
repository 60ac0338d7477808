/*
 * Carries two lists of event records, one singleplayer and one multiplayer, between objects and a
 * Thrift protocol. Read walks the incoming field headers and rebuilds each list from its element
 * structs. Write emits a list only when it is non-null and flagged in __isset, and ToString
 * applies the same test. The property setters are the only code here that raise those flags, so
 * the flags and the two lists are the state that ties the three methods together.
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
  public partial class Events : TAbstractBase, TBase
  {
    private List<SingleplayerEvent> _singleplayerEventList;
    private List<MultiplayerEvent> _multiplayerEventList;

    /// <summary>
    /// One flag per list, raised by the setter even when the value is null and never cleared in
    /// this class; Write and ToString skip a list whose flag is down.
    /// </summary>
    public Isset __isset;

    public List<SingleplayerEvent> SingleplayerEventList
    {
      // Returns the live list, so calling Add on it leaves the flag down; a freshly constructed
      // Events therefore writes no field 1 until the property is assigned.
      get
      {
        return _singleplayerEventList;
      }
      set
      {
        __isset.singleplayerEventList = true;
        this._singleplayerEventList = value;
      }
    }

    public List<MultiplayerEvent> MultiplayerEventList
    {
      get
      {
        return _multiplayerEventList;
      }
      set
      {
        __isset.multiplayerEventList = true;
        this._multiplayerEventList = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool singleplayerEventList;
      public bool multiplayerEventList;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public Events() {
      this._singleplayerEventList = new List<SingleplayerEvent>();
      this._multiplayerEventList = new List<MultiplayerEvent>();
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Each pass reads one field header and consumes exactly that field's value, so the stream
      // stays aligned for the next header; the Stop header ends the loop.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Assigning through the property before filling replaces any earlier list and
                // raises the flag even when the wire list holds zero items.
                SingleplayerEventList = new List<SingleplayerEvent>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header: with a count of 3, three
                // SingleplayerEvent objects are created and each reads its own nested struct in
                // order.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  SingleplayerEvent _elem3;
                  _elem3 = new SingleplayerEvent();
                  _elem3.Read(iprot);
                  SingleplayerEventList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Field 1 arriving with a non-list type is consumed and ignored, leaving the current
              // list and flag as they were.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                MultiplayerEventList = new List<MultiplayerEvent>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  MultiplayerEvent _elem6;
                  _elem6 = new MultiplayerEvent();
                  _elem6.Read(iprot);
                  MultiplayerEventList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field ids other than 1 and 2 are skipped, so data carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Events");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SingleplayerEventList != null && __isset.singleplayerEventList) {
        field.Name = "singleplayerEventList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header announces Count items of struct type and exactly that many are written
          // next, which is what the reading loop counts on.
          oprot.WriteListBegin(new TList(TType.Struct, SingleplayerEventList.Count));
          foreach (SingleplayerEvent _iter7 in SingleplayerEventList)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MultiplayerEventList != null && __isset.multiplayerEventList) {
        field.Name = "multiplayerEventList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MultiplayerEventList.Count));
          foreach (MultiplayerEvent _iter8 in MultiplayerEventList)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Events(");
      bool __first = true;
      if (SingleplayerEventList != null && __isset.singleplayerEventList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SingleplayerEventList: ");
        __sb.Append(SingleplayerEventList);
      }
      if (MultiplayerEventList != null && __isset.multiplayerEventList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplayerEventList: ");
        __sb.Append(MultiplayerEventList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
