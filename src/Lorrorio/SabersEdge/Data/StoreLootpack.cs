/*
 * Describes a pack by a string id, a list of LootpackPurchaseOption records and one further
 * LootpackPurchaseOption, and serializes them as a Thrift struct with field IDs 1, 2 and 3. Read
 * walks field headers until the stop marker. The string goes straight to its property, the list is
 * rebuilt element by element with each option reading its own struct, and field 3 gets a new
 * option that reads itself. Every assignment passes through a property setter, which raises the
 * matching Isset flag. Write and ToString include each field only when it is both non-null and
 * flagged, so any subset of the three may appear.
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
  public partial class StoreLootpack : TAbstractBase, TBase
  {
    private string _packId;
    private List<LootpackPurchaseOption> _defaultPurchaseOptions;
    private LootpackPurchaseOption _specialPurchaseOption;

    /// <summary>
    /// Flags raised by the setters. Read raises defaultPurchaseOptions as soon as the list is
    /// created, before any element has been read.
    /// </summary>
    public Isset __isset;

    public string PackId
    {
      get
      {
        return _packId;
      }
      set
      {
        __isset.packId = true;
        this._packId = value;
      }
    }

    public List<LootpackPurchaseOption> DefaultPurchaseOptions
    {
      get
      {
        return _defaultPurchaseOptions;
      }
      set
      {
        __isset.defaultPurchaseOptions = true;
        this._defaultPurchaseOptions = value;
      }
    }

    public LootpackPurchaseOption SpecialPurchaseOption
    {
      get
      {
        return _specialPurchaseOption;
      }
      set
      {
        __isset.specialPurchaseOption = true;
        this._specialPurchaseOption = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool packId;
      public bool defaultPurchaseOptions;
      public bool specialPurchaseOption;
    }

    public StoreLootpack() {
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
              PackId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A repeated field 2 replaces the list instead of appending to it.
                DefaultPurchaseOptions = new List<LootpackPurchaseOption>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  LootpackPurchaseOption _elem3;
                  _elem3 = new LootpackPurchaseOption();
                  // The nested Read consumes the option's fields and its stop marker, so the loop
                  // can read the next element right after.
                  _elem3.Read(iprot);
                  DefaultPurchaseOptions.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The new object is stored first and then filled in place, so the property and its
              // flag are already set even if its Read throws partway.
              SpecialPurchaseOption = new LootpackPurchaseOption();
              SpecialPurchaseOption.Read(iprot);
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
      TStruct struc = new TStruct("StoreLootpack");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PackId != null && __isset.packId) {
        field.Name = "packId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PackId);
        oprot.WriteFieldEnd();
      }
      if (DefaultPurchaseOptions != null && __isset.defaultPurchaseOptions) {
        field.Name = "defaultPurchaseOptions";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries TType.Struct and the current count. Elements are written in
          // list order, and each must be non-null because its Write is called directly.
          oprot.WriteListBegin(new TList(TType.Struct, DefaultPurchaseOptions.Count));
          foreach (LootpackPurchaseOption _iter4 in DefaultPurchaseOptions)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A null SpecialPurchaseOption is simply omitted, so a fresh instance reading this output
      // leaves that property null and unflagged.
      if (SpecialPurchaseOption != null && __isset.specialPurchaseOption) {
        field.Name = "specialPurchaseOption";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SpecialPurchaseOption.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("StoreLootpack(");
      bool __first = true;
      if (PackId != null && __isset.packId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PackId: ");
        __sb.Append(PackId);
      }
      if (DefaultPurchaseOptions != null && __isset.defaultPurchaseOptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultPurchaseOptions: ");
        // The list prints its type name rather than its elements, while the option below is
        // appended through its own ToString.
        __sb.Append(DefaultPurchaseOptions);
      }
      if (SpecialPurchaseOption != null && __isset.specialPurchaseOption) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialPurchaseOption: ");
        __sb.Append(SpecialPurchaseOption);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
