/*
 * Carries the result of a reward claim across a Thrift protocol as three optional fields: a
 * RewardItem, a ServerProfile and a list of ServerItem. Nested structs and list elements use their
 * own Read and Write on the same protocol, so each consumes or produces exactly its own bytes.
 * Setters raise flags in __isset, and Write and ToString emit only flagged, non-null fields. Read
 * consumes fields until the stop marker and skips unknown ids and mismatched types.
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
  public partial class ServiceResponseClaimReward : TAbstractBase, TBase
  {
    private RewardItem _reward;
    private ServerProfile _profile;
    private List<ServerItem> _inventory;

    /// <summary>
    /// Setters only ever set these flags to true. Assigning null leaves the flag set, but the null
    /// check in Write still omits the field.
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
      public bool profile;
      public bool inventory;
    }

    public ServiceResponseClaimReward() {
    }

    /// <summary>
    /// A field missing from the input leaves its property unchanged, so Read adds to what an
    /// instance already holds and does not reset it.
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
              // A new RewardItem replaces any earlier reward before its contents are read from the
              // protocol.
              Reward = new RewardItem();
              Reward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A field 2 that is not a struct is skipped rather than rejected, and the old
              // profile is kept.
              Profile = new ServerProfile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A new list is created and then filled element by element. Each ServerItem reads
                // itself from the shared protocol in wire order.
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
          // Skip consumes the whole unknown value, including nested structs or lists, so the next
          // field header lines up.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceResponseClaimReward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed. A flagged null would otherwise reach Reward.Write, and an
      // unflagged value is deliberately left out.
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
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
          // The header states struct elements and the current count. Each item then writes itself,
          // so the list must not change mid-write.
          oprot.WriteListBegin(new TList(TType.Struct, Inventory.Count));
          foreach (ServerItem _iter4 in Inventory)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker ends Read's field loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceResponseClaimReward(");
      bool __first = true;
      if (Reward != null && __isset.reward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reward: ");
        __sb.Append(Reward);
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
        // List<T> does not override ToString, so this appends the list's type name, not its items.
        __sb.Append(Inventory);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
