/*
 * Carries the result of a gift claim across a Thrift protocol as four optional fields: a
 * RewardItem, a ServerProfile, a list of ServerItem and a Message. Nested structs and list
 * elements are read and written by their own Read and Write on the same protocol. Property setters
 * raise flags in __isset. Write and ToString include a field only when it is flagged and non-null.
 * Read consumes fields until the stop marker, skipping unknown ids and mismatched types.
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
  public partial class ServiceResponseClaimGift : TAbstractBase, TBase
  {
    private RewardItem _gift;
    private ServerProfile _profile;
    private List<ServerItem> _inventory;
    /// <summary>
    /// The property shares its name with its type, so in Read, "new Message()" names the type and
    /// "Message.Read" names the property.
    /// </summary>
    private Message _message;

    /// <summary>
    /// Flags are raised by the setters and never cleared. A null assignment keeps the flag, but
    /// Write still omits the field.
    /// </summary>
    public Isset __isset;

    public RewardItem Gift
    {
      get
      {
        return _gift;
      }
      set
      {
        __isset.gift = true;
        this._gift = value;
      }
    }

    public ServerProfile Profile
    {
      get
      {
        return _profile;
      }
      set
      {
        __isset.profile = true;
        this._profile = value;
      }
    }

    public List<ServerItem> Inventory
    {
      get
      {
        return _inventory;
      }
      set
      {
        __isset.inventory = true;
        this._inventory = value;
      }
    }

    public Message Message
    {
      get
      {
        return _message;
      }
      set
      {
        __isset.message = true;
        this._message = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool gift;
      public bool profile;
      public bool inventory;
      public bool message;
    }

    public ServiceResponseClaimGift() {
    }

    /// <summary>
    /// Fields can arrive in any order, and any can be missing. A missing field leaves the current
    /// property and flag as they were.
    /// </summary>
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
            if (field.Type == TType.Struct) {
              // A new RewardItem is assigned before its contents are read, replacing any earlier
              // gift. Its Read consumes the nested struct up to its own stop marker.
              Gift = new RewardItem();
              Gift.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A struct-typed field 2 becomes a fresh ServerProfile. A field 2 of any other type
              // is skipped and the old profile stays.
              Profile = new ServerProfile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier inventory. Each ServerItem reads its own bytes
                // in turn, so the elements come back in wire order.
                Inventory = new List<ServerItem>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ServerItem _elem3;
                  _elem3 = new ServerItem();
                  _elem3.Read(iprot);
                  Inventory.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Here Message refers first to the type and then to the property just assigned.
              Message = new Message();
              Message.Read(iprot);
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
      TStruct struc = new TStruct("ServiceResponseClaimGift");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Gift != null && __isset.gift) {
        field.Name = "gift";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own fields and stop marker between this field's begin and
        // end.
        Gift.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && __isset.inventory) {
        field.Name = "inventory";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The element count is written first, so Inventory must not change during Write. An
          // empty list is still sent with count 0.
          oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
          foreach (ServerItem _iter4 in Inventory)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Message != null && __isset.message) {
        field.Name = "message";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Field 4 is written last, but Read accepts it in any position because it switches on the
        // id.
        Message.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseClaimGift(");
      bool __first = true;
      if (Gift != null && __isset.gift) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gift: ");
        __sb.Append(Gift);
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile);
      }
      if (Inventory != null && __isset.inventory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Inventory: ");
        // Appending a List<T> yields its type name, so the inventory contents do not appear in
        // this text.
        __sb.Append(Inventory);
      }
      if (Message != null && __isset.message) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Message: ");
        __sb.Append(Message);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
