/*
 * Holds one loot pack purchase option as a Thrift struct with four fields: an option id string, a
 * double, a currency id string and an integer cost. Read fills them from a protocol by field id,
 * Write emits them in id order, and ToString lists those marked as set. Each setter records
 * presence in __isset, which Write checks for the two string fields and ToString checks for all
 * four. The LootPackOption and CustomCurrencyType properties turn the stored ids into objects
 * through PartialHelper.GetComponent and keep the result in a private field.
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
  public partial class LootpackPurchaseOption : TAbstractBase, TBase
  {
    /// <summary>
    /// Cache behind LootPackOption, null until a lookup through LootPackOptionId returns an object.
    /// </summary>
    private LootPackOption _lootPackOption;
    private CustomCurrency _customCurrencyType;

    public LootPackOption LootPackOption
    {
      // The ?? stores only a non-null result, so a null from GetComponent means every later get
      // calls it again. Once filled, the cache is not refreshed when LootPackOptionId is set
      // again, so later gets keep returning the object resolved from the earlier id.
      get { return _lootPackOption ?? (_lootPackOption = PartialHelper.GetComponent<LootPackOption>(LootPackOptionId)); }
    }

    /// <summary>
    /// The custom currency the option can be paid with (null when it has none).
    /// </summary>
    public CustomCurrency CustomCurrencyType
    {
      // Same caching as LootPackOption: a null lookup result is retried on every get, and a stored
      // object outlives later changes to CustomCurrencyTypeId.
      get { return _customCurrencyType ?? (_customCurrencyType = PartialHelper.GetComponent<CustomCurrency>(CustomCurrencyTypeId)); }
    }

    private string _lootPackOptionId;
    private double _timeForNextFree;
    private string _customCurrencyTypeId;
    private int _customCurrencyCost;

    /// <summary>
    /// Presence flags, one per field. Each setter raises its flag and nothing in this class lowers
    /// one. Because Isset is a struct, a new instance starts with all four flags false.
    /// </summary>
    public Isset __isset;

    public string LootPackOptionId
    {
      get
      {
        return _lootPackOptionId;
      }
      set
      {
        __isset.lootPackOptionId = true;
        this._lootPackOptionId = value;
      }
    }

    public double TimeForNextFree
    {
      get
      {
        return _timeForNextFree;
      }
      set
      {
        __isset.timeForNextFree = true;
        this._timeForNextFree = value;
      }
    }

    public string CustomCurrencyTypeId
    {
      get
      {
        return _customCurrencyTypeId;
      }
      set
      {
        __isset.customCurrencyTypeId = true;
        this._customCurrencyTypeId = value;
      }
    }

    public int CustomCurrencyCost
    {
      get
      {
        return _customCurrencyCost;
      }
      set
      {
        __isset.customCurrencyCost = true;
        this._customCurrencyCost = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool lootPackOptionId;
      public bool timeForNextFree;
      public bool customCurrencyTypeId;
      public bool customCurrencyCost;
    }

    public LootpackPurchaseOption() {
    }

    /// <summary>
    /// Loops over fields until the Stop marker and dispatches on field id. A field with an unknown
    /// id, or a known id arriving with a different wire type, is skipped, so an unrecognized field
    /// does not abort the read. Fields absent from the stream keep whatever value the instance
    /// already had.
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
              // Assigning through the property rather than the backing field raises the isset
              // flag, so Write and ToString will include the value.
              LootPackOptionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              TimeForNextFree = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              CustomCurrencyTypeId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CustomCurrencyCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every field is closed, including skipped ones, before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// The two strings are written only when non-null and flagged as set. The double (id 2) and the
    /// int (id 4) are written every time, as 0 when never assigned, so a reader always finds them
    /// present.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LootpackPurchaseOption");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (LootPackOptionId != null && __isset.lootPackOptionId) {
        field.Name = "lootPackOptionId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LootPackOptionId);
        oprot.WriteFieldEnd();
      }
      // Written without an isset check, so an unset TimeForNextFree still goes out as 0.0.
      field.Name = "timeForNextFree";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(TimeForNextFree);
      oprot.WriteFieldEnd();
      if (CustomCurrencyTypeId != null && __isset.customCurrencyTypeId) {
        field.Name = "customCurrencyTypeId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CustomCurrencyTypeId);
        oprot.WriteFieldEnd();
      }
      field.Name = "customCurrencyCost";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CustomCurrencyCost);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct; Read's loop on the other side depends on it to terminate.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Only flagged fields appear, and __first suppresses the comma before the first one. For
    /// example, with only CustomCurrencyCost set to 50, the result is
    /// LootpackPurchaseOption(CustomCurrencyCost: 50).
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LootpackPurchaseOption(");
      bool __first = true;
      if (LootPackOptionId != null && __isset.lootPackOptionId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootPackOptionId: ");
        __sb.Append(LootPackOptionId);
      }
      // Value-typed fields cannot be null, so only the flag decides whether they are printed.
      if (__isset.timeForNextFree) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeForNextFree: ");
        __sb.Append(TimeForNextFree);
      }
      if (CustomCurrencyTypeId != null && __isset.customCurrencyTypeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomCurrencyTypeId: ");
        __sb.Append(CustomCurrencyTypeId);
      }
      if (__isset.customCurrencyCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomCurrencyCost: ");
        __sb.Append(CustomCurrencyCost);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
