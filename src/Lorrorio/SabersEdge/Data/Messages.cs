/*
 * Holds a list of Message structs and moves it to and from a Thrift protocol. Read replaces the
 * list from the stream, Write emits it as field 1, and ToString summarizes it. The isset flag is
 * raised only by the MessageList setter, and it decides whether Write and ToString include the
 * list at all.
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
  public partial class Messages : TAbstractBase, TBase
  {
    private List<Message> _messageList;

    /// <summary>
    /// Tracks which fields were assigned through their setters. Write and ToString consult it, so
    /// adding items to the list returned by the getter, without going through the setter, leaves
    /// the flag false and the field unwritten.
    /// </summary>
    public Isset __isset;

    public List<Message> MessageList
    {
      get
      {
        return _messageList;
      }
      set
      {
        __isset.messageList = true;
        this._messageList = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool messageList;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public Messages() {
      this._messageList = new List<Message>();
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
            if (field.Type == TType.List) {
              {
                // The setter replaces any list already held, so earlier contents are dropped
                // rather than merged. It also marks the field as set even when the incoming list
                // has no elements.
                MessageList = new List<Message>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Message _elem3;
                  _elem3 = new Message();
                  _elem3.Read(iprot);
                  MessageList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 of a type other than list is consumed and discarded, so the stream stays
              // aligned for the fields after it.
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
      TStruct struc = new TStruct("Messages");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (MessageList != null && __isset.messageList) {
        field.Name = "messageList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MessageList.Count));
          foreach (Message _iter4 in MessageList)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Messages(");
      bool __first = true;
      if (MessageList != null && __isset.messageList) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageList: ");
        __sb.Append(MessageList);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
