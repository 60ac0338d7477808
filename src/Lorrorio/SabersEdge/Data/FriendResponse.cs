/*
 * Wraps a list of Friend records as Thrift field 1, reading each element through Friend.Read and
 * writing each through Friend.Write. The list starts empty but unflagged, and only the setter
 * raises __isset.friends, so Write and ToString include it only after it has been assigned, either
 * by Read or by calling code.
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
  public partial class FriendResponse : TAbstractBase, TBase
  {
    private List<Friend> _friends;

    public Isset __isset;

    public List<Friend> Friends
    {
      get
      {
        return _friends;
      }
      set
      {
        __isset.friends = true;
        this._friends = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool friends;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public FriendResponse() {
      this._friends = new List<Friend>();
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
                // A fresh list replaces the current one and is flagged before any element is read,
                // so an empty wire list still yields a set, empty Friends.
                Friends = new List<Friend>();
                TList _list1 = iprot.ReadListBegin();
                // The loop runs for the count in the list header; with a count of 2, two Friend
                // objects are read in wire order.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Friend _elem3;
                  _elem3 = new Friend();
                  _elem3.Read(iprot);
                  Friends.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("FriendResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Friends != null && __isset.friends) {
        field.Name = "friends";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count and element type must match what follows, since readers loop by that
          // count.
          oprot.WriteListBegin(new TList(TType.Struct, Friends.Count));
          foreach (Friend _iter4 in Friends)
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
      StringBuilder __sb = new StringBuilder("FriendResponse(");
      bool __first = true;
      if (Friends != null && __isset.friends) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Friends: ");
        // Appends the list's own ToString, which for List<T> gives its type name, not the friends
        // inside.
        __sb.Append(Friends);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
