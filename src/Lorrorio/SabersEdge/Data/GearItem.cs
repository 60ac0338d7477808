/*
 * Describes one stack of gear (a weapon type id, a rarity and a quantity) and reads and writes it
 * over a Thrift protocol. The weapon type object is looked up from the id on first use and cached.
 * GetGear combines that type with the rarity, the quantity and the attached server record to build
 * a separate Gear. Setters raise presence flags in __isset; Read sets them through the setters,
 * and Write and ToString check them, while the server record and the cached type stay outside
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class GearItem : TAbstractBase, TBase, IServerSyncable
  {
    private ServerItem _serverItem;
    private WeaponType _weaponType;

    /// <summary>
    /// The server record of this stack; not part of Read, Write or ToString.
    /// </summary>
    ServerItem IServerSyncable.ServerItem
    {
      get { return _serverItem; }
      set { _serverItem = value; }
    }

    public WeaponType WeaponType
    {
      // The lookup through PartialHelper.GetComponent with WeaponTypeId runs only while the cache
      // is null. A null result is not cached, so it is retried on the next access. Once a type is
      // found, later changes to WeaponTypeId no longer change what this returns.
      get { return _weaponType ?? (_weaponType = PartialHelper.GetComponent<WeaponType>(WeaponTypeId)); }
    }

    /// <summary>
    /// A new Gear for this stack each call, so changing its Quantity leaves the item as it is.
    /// </summary>
    public Gear GetGear()
    {
      // Reading WeaponType here may trigger the lookup, and the Gear receives null as its type
      // when none is found.
      Gear gear = new Gear(WeaponType, Rarity, Quantity);
      ((IServerSyncable)gear).ServerItem = _serverItem;
      return gear;
    }

    private string _weaponTypeId;
    private RarityLevel _rarity;
    private int _quantity;

    public Isset __isset;

    public string WeaponTypeId
    {
      get
      {
        return _weaponTypeId;
      }
      set
      {
        __isset.weaponTypeId = true;
        this._weaponTypeId = value;
      }
    }

    public RarityLevel Rarity
    {
      get
      {
        return _rarity;
      }
      set
      {
        __isset.rarity = true;
        this._rarity = value;
      }
    }

    public int Quantity
    {
      get
      {
        return _quantity;
      }
      set
      {
        __isset.quantity = true;
        this._quantity = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool weaponTypeId;
      public bool rarity;
      public bool quantity;
    }

    public GearItem() {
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
            if (field.Type == TType.String) {
              WeaponTypeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast keeps any integer, including one that names no RarityLevel member. Such a
              // value is stored as is, and Write sends it back unchanged.
              Rarity = (RarityLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Quantity = iprot.ReadI32();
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
      TStruct struc = new TStruct("GearItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (WeaponTypeId != null && __isset.weaponTypeId) {
        field.Name = "weaponTypeId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WeaponTypeId);
        oprot.WriteFieldEnd();
      }
      // Rarity and Quantity are always written, so an item that was never assigned them is sent
      // with rarity 0 and quantity 0.
      field.Name = "rarity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Rarity);
      oprot.WriteFieldEnd();
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GearItem(");
      bool __first = true;
      if (WeaponTypeId != null && __isset.weaponTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeaponTypeId: ");
        __sb.Append(WeaponTypeId);
      }
      if (__isset.rarity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rarity: ");
        // An enum value with no matching name prints as its number.
        __sb.Append(Rarity);
      }
      if (__isset.quantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quantity: ");
        __sb.Append(Quantity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
