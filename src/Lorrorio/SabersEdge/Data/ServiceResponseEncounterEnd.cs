/*
 * Carries the result of an encounter end across a Thrift protocol: two RewardItem structs, two
 * 32-bit counts, a ServerProfile and a list of ServerItem. Setters raise flags in __isset. Write
 * treats the two integer fields differently from the others: it always sends them, while the
 * reference fields go out only when flagged and non-null. Read consumes fields until the stop
 * marker and assigns through the setters, so a received count always gets its flag. Unknown ids
 * and mismatched wire types are skipped.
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
  public partial class ServiceResponseEncounterEnd : TAbstractBase, TBase
  {
    private RewardItem _reward;
    private RewardItem _new_rank_reward;
    /// <summary>
    /// Being value types, these two counts can never be null. They default to 0 until assigned or
    /// read.
    /// </summary>
    private int _total_xp_earned;
    private int _reputation_earned;
    private ServerProfile _profile;
    private List<ServerItem> _inventory;

    /// <summary>
    /// Flags are raised by the setters and never cleared. For the two counts, only ToString
    /// consults them, not Write.
    /// </summary>
    public Isset __isset;

    public RewardItem Reward
    {
      get
      {
        return _reward;
      }
      set
      {
        __isset.reward = true;
        this._reward = value;
      }
    }

    /// <summary>
    /// Field 2 is a separate RewardItem from Reward. Either may be present without the other.
    /// </summary>
    public RewardItem New_rank_reward
    {
      get
      {
        return _new_rank_reward;
      }
      set
      {
        __isset.new_rank_reward = true;
        this._new_rank_reward = value;
      }
    }

    /// <summary>
    /// Assigning any value, including 0, raises the flag. ToString then shows the count, while
    /// Write sends it whether or not the flag is set.
    /// </summary>
    public int Total_xp_earned
    {
      get
      {
        return _total_xp_earned;
      }
      set
      {
        __isset.total_xp_earned = true;
        this._total_xp_earned = value;
      }
    }

    public int Reputation_earned
    {
      get
      {
        return _reputation_earned;
      }
      set
      {
        __isset.reputation_earned = true;
        this._reputation_earned = value;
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


    [Serializable]
    public struct Isset {
      public bool reward;
      public bool new_rank_reward;
      public bool total_xp_earned;
      public bool reputation_earned;
      public bool profile;
      public bool inventory;
    }

    public ServiceResponseEncounterEnd() {
    }

    /// <summary>
    /// Any field may be missing. A missing one leaves its property and flag as they were on this
    /// instance.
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
              // A fresh RewardItem replaces any earlier one before its nested fields are read.
              Reward = new RewardItem();
              Reward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              New_rank_reward = new RewardItem();
              New_rank_reward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Only an i32 wire type is accepted. Any other type for id 3 is skipped, leaving
            // Total_xp_earned at its previous value, 0 on a new instance.
            if (field.Type == TType.I32) {
              Total_xp_earned = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // Reading through the setter raises the flag even when the value is 0, so the count
              // will appear in ToString.
              Reputation_earned = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Profile = new ServerProfile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier inventory, and each ServerItem consumes its own
                // bytes in wire order.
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseEncounterEnd");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The reference fields need both a raised flag and a non-null value to be written.
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (New_rank_reward != null && __isset.new_rank_reward) {
        field.Name = "new_rank_reward";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        New_rank_reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // This block has no flag check. An instance whose Total_xp_earned was never set still sends
      // field 3 with value 0, and a reader of it then treats the count as set.
      field.Name = "total_xp_earned";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Total_xp_earned);
      oprot.WriteFieldEnd();
      // Also written unconditionally. Field 4 therefore always appears in the output, carrying 0
      // when Reputation_earned was never assigned.
      field.Name = "reputation_earned";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Reputation_earned);
      oprot.WriteFieldEnd();
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Inventory != null && __isset.inventory) {
        field.Name = "inventory";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The element count goes into the header first, so Inventory must stay unchanged while
          // the items write themselves.
          oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
          foreach (ServerItem _iter4 in Inventory)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker follows the last field and is what ends Read's loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseEncounterEnd(");
      bool __first = true;
      if (Reward != null && __isset.reward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reward: ");
        __sb.Append(Reward);
      }
      if (New_rank_reward != null && __isset.new_rank_reward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("New_rank_reward: ");
        __sb.Append(New_rank_reward);
      }
      // Only the flag is checked here. A count that was never assigned is left out of the text
      // even though Write sends it as 0, so the text and the wire form can differ.
      if (__isset.total_xp_earned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Total_xp_earned: ");
        __sb.Append(Total_xp_earned);
      }
      if (__isset.reputation_earned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reputation_earned: ");
        __sb.Append(Reputation_earned);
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
        // List<T> does not override ToString, so this shows the list's type name and not its
        // items.
        __sb.Append(Inventory);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
