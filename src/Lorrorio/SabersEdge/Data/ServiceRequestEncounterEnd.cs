/*
 * Request payload with two fields: Bonus_looted_currency, a nested Currency struct sent as field
 * 1, and Rating, an int sent as field 2. Each setter marks its own __isset flag. Read creates a
 * new Currency and has it decode itself from the same protocol, then reads Rating as I32; other
 * IDs and mismatched types are skipped. Write sends the currency only when it is flagged and
 * non-null, but always sends Rating, so an unassigned Rating arrives as 0 with its flag set on the
 * reader.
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
  public partial class ServiceRequestEncounterEnd : TAbstractBase, TBase
  {
    private Currency _bonus_looted_currency;
    private int _rating;

    /// <summary>
    /// One flag per field. Rating's flag affects only ToString, because Write ignores it.
    /// </summary>
    public Isset __isset;

    public Currency Bonus_looted_currency
    {
      get
      {
        return _bonus_looted_currency;
      }
      set
      {
        // Stores the given reference; changes made later to that Currency object show up in the
        // next Write.
        __isset.bonus_looted_currency = true;
        this._bonus_looted_currency = value;
      }
    }

    public int Rating
    {
      get
      {
        return _rating;
      }
      set
      {
        __isset.rating = true;
        this._rating = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool bonus_looted_currency;
      public bool rating;
    }

    public ServiceRequestEncounterEnd() {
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
            if (field.Type == TType.Struct) {
              // A fresh instance replaces any earlier value each time field 1 arrives, and its
              // flag is set before the nested fields are decoded.
              Bonus_looted_currency = new Currency();
              Bonus_looted_currency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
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
      TStruct struc = new TStruct("ServiceRequestEncounterEnd");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The nested struct is written between this field's begin and end markers.
      if (Bonus_looted_currency != null && __isset.bonus_looted_currency) {
        field.Name = "bonus_looted_currency";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Bonus_looted_currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Rating has no isset test and is always written; the shared TField is overwritten with
      // Rating's name, type and ID first.
      field.Name = "rating";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Rating);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestEncounterEnd(");
      bool __first = true;
      // The currency text comes from Currency's own ToString.
      if (Bonus_looted_currency != null && __isset.bonus_looted_currency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bonus_looted_currency: ");
        __sb.Append(Bonus_looted_currency);
      }
      // __first controls the separator. With only Rating 3 set the output is
      // "ServiceRequestEncounterEnd(Rating: 3)"; with both fields set, ", " separates the two
      // parts.
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
