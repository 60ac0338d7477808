/*
 * Carries a character id and a map from string keys to 32-bit integers across a Thrift protocol:
 * field 1 is a string and field 2 is a string-to-i32 map. Property setters raise flags in __isset,
 * and Write and ToString emit only fields that are flagged and not null. Read loops over incoming
 * fields until the stop marker and assigns through the setters so the flags follow. It skips
 * unknown ids and mismatched wire types without failing.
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
  public partial class ServiceRequestStoreXpUpgrade : TAbstractBase, TBase
  {
    private string _character_id;
    /// <summary>
    /// Stays null until assigned or read, and in that state field 2 is not written.
    /// </summary>
    private Dictionary<string, int> _xp_pack_quantities_by_id;

    /// <summary>
    /// Flags are only ever set to true here. A property assigned null keeps its flag, but Write
    /// still omits it because of the null check.
    /// </summary>
    public Isset __isset;

    public string Character_id
    {
      get
      {
        return _character_id;
      }
      set
      {
        __isset.character_id = true;
        this._character_id = value;
      }
    }

    public Dictionary<string, int> Xp_pack_quantities_by_id
    {
      get
      {
        return _xp_pack_quantities_by_id;
      }
      set
      {
        __isset.xp_pack_quantities_by_id = true;
        this._xp_pack_quantities_by_id = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool character_id;
      public bool xp_pack_quantities_by_id;
    }

    public ServiceRequestStoreXpUpgrade() {
    }

    /// <summary>
    /// A field missing from the input leaves the existing property value and flag untouched, so
    /// Read fills in an instance and does not reset it.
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
              Character_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A field with id 2 of any type other than map is skipped, and the current dictionary
            // is kept.
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any previous one before entries are read, so an
                // earlier map's entries never merge with the incoming ones.
                Xp_pack_quantities_by_id = new Dictionary<string, int>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  int _val4;
                  // Each entry is read as a key followed by its value, matching the order Write
                  // produces.
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadI32();
                  // The indexer overwrites instead of throwing on repeats. Entries a→1 then a→3
                  // leave a single entry a→3, so the map can end up smaller than the header count.
                  Xp_pack_quantities_by_id[_key3] = _val4;
                }
                iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("ServiceRequestStoreXpUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Character_id != null && __isset.character_id) {
        field.Name = "character_id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Character_id);
        oprot.WriteFieldEnd();
      }
      if (Xp_pack_quantities_by_id != null && __isset.xp_pack_quantities_by_id) {
        field.Name = "xp_pack_quantities_by_id";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries key type, value type and the current Count. Each key is then
          // written, followed by the value looked up for it, so the pairs stay in step with Read.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, Xp_pack_quantities_by_id.Count));
          foreach (string _iter5 in Xp_pack_quantities_by_id.Keys)
          {
            oprot.WriteString(_iter5);
            oprot.WriteI32(Xp_pack_quantities_by_id[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ServiceRequestStoreXpUpgrade(");
      bool __first = true;
      if (Character_id != null && __isset.character_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Character_id: ");
        __sb.Append(Character_id);
      }
      if (Xp_pack_quantities_by_id != null && __isset.xp_pack_quantities_by_id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Xp_pack_quantities_by_id: ");
        // This appends the dictionary's own ToString, which for Dictionary<TKey,TValue> is its
        // type name rather than its entries.
        __sb.Append(Xp_pack_quantities_by_id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
