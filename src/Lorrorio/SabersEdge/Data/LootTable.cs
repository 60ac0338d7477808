/*
 * Holds a loot table, an id and two weight maps (one over loot types, one over rarity levels), and
 * reads and writes it through a Thrift protocol. GetMostProbableLootType and GetMostProbableRarity
 * both hand a map to MostProbable, which picks the key with the largest weight. Their answers
 * therefore depend only on what Read or the setters stored. Weights are neither normalized nor
 * checked to sum to anything; only their relative order matters to those methods.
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
  public partial class LootTable : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// The loot type with the highest weight; on a tie the lower enum value wins, and a table
    /// without weights gives the first loot type (Gear).
    /// </summary>
    public LootType GetMostProbableLootType()
    {
      return MostProbable(LootTypeWeights);
    }

    /// <summary>
    /// The rarity with the highest weight; on a tie the lower rarity wins, and a table without
    /// weights gives Common.
    /// </summary>
    public RarityLevel GetMostProbableRarity()
    {
      return MostProbable(RarityWeights);
    }

    /// <summary>
    /// Sorts the entries by weight descending, then by the key's integer value ascending, and takes
    /// the first. A null or empty map gives default(T), the enum's zero value. Example: {value 2:
    /// 0.4, value 1: 0.4, value 0: 0.2} sorts to 1, 2, 0, so the key with value 1 is returned. The
    /// whole map is sorted on every call.
    /// </summary>
    private static T MostProbable<T>(Dictionary<T, double> weights) where T : struct
    {
      if (weights == null || weights.Count == 0)
      {
        return default(T);
      }
      // Convert.ToInt32 turns the enum key into its number, so ties break by numeric value rather
      // than by name.
      return weights.OrderByDescending(kvp => kvp.Value).ThenBy(kvp => Convert.ToInt32(kvp.Key)).First().Key;
    }

    private string _id;
    private Dictionary<LootType, double> _lootTypeWeights;
    private Dictionary<RarityLevel, double> _rarityWeights;

    /// <summary>
    /// Presence flags for the three fields; each setter sets its flag, and nothing here clears one.
    /// </summary>
    public Isset __isset;

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
      }
    }

    public Dictionary<LootType, double> LootTypeWeights
    {
      get
      {
        return _lootTypeWeights;
      }
      set
      {
        __isset.lootTypeWeights = true;
        this._lootTypeWeights = value;
      }
    }

    public Dictionary<RarityLevel, double> RarityWeights
    {
      get
      {
        return _rarityWeights;
      }
      set
      {
        __isset.rarityWeights = true;
        this._rarityWeights = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool lootTypeWeights;
      public bool rarityWeights;
    }

    public LootTable() {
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one. Entries go in through the indexer,
                // so a key that appears twice on the wire keeps the later weight instead of
                // throwing as Add would.
                LootTypeWeights = new Dictionary<LootType, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  LootType _key3;
                  double _val4;
                  // Keys are cast from any 32-bit integer, so numbers outside the enum's members
                  // become keys too.
                  _key3 = (LootType)iprot.ReadI32();
                  _val4 = iprot.ReadDouble();
                  LootTypeWeights[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // Same pattern for rarity weights: new dictionary, later duplicate keys overwrite
                // earlier ones.
                RarityWeights = new Dictionary<RarityLevel, double>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  RarityLevel _key7;
                  double _val8;
                  _key7 = (RarityLevel)iprot.ReadI32();
                  _val8 = iprot.ReadDouble();
                  RarityWeights[_key7] = _val8;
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
      TStruct struc = new TStruct("LootTable");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (LootTypeWeights != null && __isset.lootTypeWeights) {
        field.Name = "lootTypeWeights";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The map header gives key type I32, value type Double and the entry count. Each key is
          // then written as its enum number followed by its weight, in the dictionary's
          // enumeration order.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, LootTypeWeights.Count));
          foreach (LootType _iter9 in LootTypeWeights.Keys)
          {
            oprot.WriteI32((int)_iter9);
            oprot.WriteDouble(LootTypeWeights[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RarityWeights != null && __isset.rarityWeights) {
        field.Name = "rarityWeights";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Rarity weights use the same layout, and an empty but set map is sent with a zero
          // count.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Double, RarityWeights.Count));
          foreach (RarityLevel _iter10 in RarityWeights.Keys)
          {
            oprot.WriteI32((int)_iter10);
            oprot.WriteDouble(RarityWeights[_iter10]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists the id and the two maps only when flagged and non-null; each map is appended through
    /// its own ToString.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LootTable(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (LootTypeWeights != null && __isset.lootTypeWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootTypeWeights: ");
        __sb.Append(LootTypeWeights);
      }
      if (RarityWeights != null && __isset.rarityWeights) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityWeights: ");
        __sb.Append(RarityWeights);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
