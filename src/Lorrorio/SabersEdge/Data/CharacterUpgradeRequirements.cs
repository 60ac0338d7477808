/*
 * Stores what a character needs to unlock and to climb rarity levels: an integer Unlock and a map
 * from RarityLevel to shard counts, read from and written to a Thrift protocol.
 * RequirementsForNextRarity is the lookup over that map and falls back to 0. Unlock is always
 * written, even when never set, while the map is written only when it is flagged and non-null.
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
  public partial class CharacterUpgradeRequirements : TAbstractBase, TBase
  {
    /// <summary>
    /// Shards needed to raise a character from the given rarity to the next one; 0 when the data
    /// has no entry for it.
    /// </summary>
    public int RequirementsForNextRarity(RarityLevel rarity)
    {
      int shards;
      // The null check covers objects whose map was never read or set. A key stored with value 0
      // and a missing key give the same result. Example: a map holding 10 for one rarity returns
      // 10 for that rarity and 0 for any other.
      if (NextRarityShards != null && NextRarityShards.TryGetValue(rarity, out shards))
      {
        return shards;
      }

      return 0;
    }

    private int _unlock;
    private Dictionary<RarityLevel, int> _nextRarityShards;

    public Isset __isset;

    public int Unlock
    {
      get
      {
        return _unlock;
      }
      set
      {
        __isset.unlock = true;
        this._unlock = value;
      }
    }

    public Dictionary<RarityLevel, int> NextRarityShards
    {
      get
      {
        return _nextRarityShards;
      }
      set
      {
        __isset.nextRarityShards = true;
        this._nextRarityShards = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool unlock;
      public bool nextRarityShards;
    }

    public CharacterUpgradeRequirements() {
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
            if (field.Type == TType.I32) {
              Unlock = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any previous one, so entries are never merged across
                // reads.
                NextRarityShards = new Dictionary<RarityLevel, int>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  RarityLevel _key3;
                  int _val4;
                  // Keys travel as I32 and are cast to RarityLevel as they are. A repeated key
                  // overwrites the earlier value through the indexer.
                  _key3 = (RarityLevel)iprot.ReadI32();
                  _val4 = iprot.ReadI32();
                  NextRarityShards[_key3] = _val4;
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
      TStruct struc = new TStruct("CharacterUpgradeRequirements");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // There is no __isset check here: an unset Unlock goes out as 0, and a reader then marks it
      // as set.
      field.Name = "unlock";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Unlock);
      oprot.WriteFieldEnd();
      if (NextRarityShards != null && __isset.nextRarityShards) {
        field.Name = "nextRarityShards";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the entry count and I32 types for both keys and values, matching
          // what Read expects.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, NextRarityShards.Count));
          foreach (RarityLevel _iter5 in NextRarityShards.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteI32(NextRarityShards[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CharacterUpgradeRequirements(");
      bool __first = true;
      // ToString tests only the flag for Unlock, since an int cannot be null.
      if (__isset.unlock) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unlock: ");
        __sb.Append(Unlock);
      }
      if (NextRarityShards != null && __isset.nextRarityShards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NextRarityShards: ");
        // Append(object) calls the dictionary's own ToString, which gives its type name rather
        // than its entries.
        __sb.Append(NextRarityShards);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
