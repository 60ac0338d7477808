/*
 * Holds one randomized reward, a loot table id and a draw count, and moves it through a Thrift
 * protocol as field 1 (string) and field 2 (i32); unknown or mistyped fields are skipped. Each
 * setter also raises its flag in __isset, so the flags record which values were assigned or read,
 * and Write and ToString consult them. LootTable turns the id into a LootTable object on first use
 * and keeps it.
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
  public partial class RewardRandom : TAbstractBase, TBase
  {
    private LootTable _lootTable;

    /// <summary>
    /// The table each of the Quantity draws is made from.
    /// </summary>
    public LootTable LootTable
    {
      // Looks the table up by LootTableId on first read and keeps only a non-null result, so a
      // null lookup is retried on the next read. Setting LootTableId afterwards leaves an already
      // cached table in place.
      get { return _lootTable ?? (_lootTable = PartialHelper.GetComponent<LootTable>(LootTableId)); }
    }

    private string _lootTableId;
    private int _quantity;

    /// <summary>
    /// A setter marks its flag even when given null.
    /// </summary>
    public Isset __isset;

    public string LootTableId
    {
      get
      {
        return _lootTableId;
      }
      set
      {
        __isset.lootTableId = true;
        this._lootTableId = value;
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
      public bool lootTableId;
      public bool quantity;
    }

    public RewardRandom() {
    }

    /// <summary>
    /// Reads fields until the Stop marker. Nothing is cleared first, so fields absent from the
    /// input keep their current values and flags.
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
            if (field.Type == TType.String) {
              LootTableId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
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
      TStruct struc = new TStruct("RewardRandom");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (LootTableId != null && __isset.lootTableId) {
        field.Name = "lootTableId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootTableId);
        oprot.WriteFieldEnd();
      }
      // Quantity has no presence check, so it is written on every call, as 0 for an instance that
      // was never given one.
      field.Name = "quantity";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Quantity);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardRandom(");
      bool __first = true;
      if (LootTableId != null && __isset.lootTableId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTableId: ");
        __sb.Append(LootTableId);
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
