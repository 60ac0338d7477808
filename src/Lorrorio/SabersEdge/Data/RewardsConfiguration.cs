/*
 * Configures the rank ladder with its own id, a list of rank ids and a loot idle-hours threshold,
 * serialized through a Thrift protocol as fields 1 to 3. Ranks turns RankIds into
 * RankConfiguration objects once and caches them. MaxRank and the two cap lookups all read that
 * cached list, so RankIds must be in place before their first use. Setters flag each value in
 * __isset, which Write and ToString consult.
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
  public partial class RewardsConfiguration : TAbstractBase, TBase, IComponent
  {
    private List<RankConfiguration> _ranks;

    /// <summary>
    /// The ranks in order, the first being rank 1.
    /// </summary>
    public List<RankConfiguration> Ranks
    {
      // Resolved from RankIds on first access. A non-null list is kept, so later changes to
      // RankIds do not reach it.
      get { return _ranks ?? (_ranks = PartialHelper.GetList<RankConfiguration>(RankIds)); }
    }

    /// <summary>
    /// The highest configured rank (0 without ranks).
    /// </summary>
    public int MaxRank
    {
      // Takes the largest Rank value rather than the list length, so ranks 1, 2 and 5 give 5. A
      // null or empty list gives 0 instead of the exception Max throws on an empty sequence.
      get { return Ranks == null || Ranks.Count == 0 ? 0 : Ranks.Max(r => r.Rank); }
    }

    /// <summary>
    /// The highest level characters reach at the given rank; throws for a rank with no
    /// configuration.
    /// </summary>
    public int GetCharacterLevelCapForRank(int rank)
    {
      // First returns the entry whose Rank equals rank. Asking for rank 4 when only 1 to 3 exist
      // throws InvalidOperationException, and a null Ranks makes the LINQ call throw
      // ArgumentNullException.
      return Ranks.First(r => r.Rank == rank).CharacterLevelCap;
    }

    /// <summary>
    /// The highest encounter level rating playable at the given rank; throws for a rank with no
    /// configuration.
    /// </summary>
    public int GetEncouterLevelCapForRank(int rank)
    {
      // Same lookup as the character cap but reads EncounterLevelCap; if two entries share a Rank
      // value, the first in list order wins.
      return Ranks.First(r => r.Rank == rank).EncounterLevelCap;
    }

    private string _id;
    private List<string> _rankIds;
    private double _lootIdleHoursThreshold;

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

    public List<string> RankIds
    {
      get
      {
        return _rankIds;
      }
      set
      {
        __isset.rankIds = true;
        this._rankIds = value;
      }
    }

    public double LootIdleHoursThreshold
    {
      get
      {
        return _lootIdleHoursThreshold;
      }
      set
      {
        __isset.lootIdleHoursThreshold = true;
        this._lootIdleHoursThreshold = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool rankIds;
      public bool lootIdleHoursThreshold;
    }

    public RewardsConfiguration() {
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
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier RankIds, and the setter flags it. Elements are
                // read for the count the list header gives, so an empty list yields an empty,
                // flagged RankIds.
                RankIds = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  RankIds.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              LootIdleHoursThreshold = iprot.ReadDouble();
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
      TStruct struc = new TStruct("RewardsConfiguration");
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
      if (RankIds != null && __isset.rankIds) {
        field.Name = "rankIds";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, RankIds.Count));
          foreach (string _iter4 in RankIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The threshold is always written, as 0.0 when it was never set.
      field.Name = "lootIdleHoursThreshold";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(LootIdleHoursThreshold);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardsConfiguration(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (RankIds != null && __isset.rankIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RankIds: ");
        // Appends the list object itself, and List<string>.ToString gives the type name rather
        // than the ids.
        __sb.Append(RankIds);
      }
      if (__isset.lootIdleHoursThreshold) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LootIdleHoursThreshold: ");
        __sb.Append(LootIdleHoursThreshold);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
