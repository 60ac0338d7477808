/*
 * Gear configuration record carried over the Thrift protocol. Read and Write move its four wire
 * fields (ids 1, 4, 5 and 7), and each property setter marks its field in __isset so ToString can
 * print only the assigned fields. Rarity levels and the stat ratios are stored as ids and resolved
 * on first access through PartialHelper, with the result cached in a private field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public class GearConfiguration : TAbstractBase, TBase, IComponent
  {
    private List<RarityLevelConfiguration> _rarityLevels;
    private CombatStatsRatios _statsPOWEquivalent;
    private string _id;
    private List<string> _rarityLevelIds;
    private string _statsPOWEquivalentId;
    private int _unequippedGearLimit;

    public GearConfiguration()
    {
    }

    public List<RarityLevelConfiguration> RarityLevels
    {
        get
        {
            if (_rarityLevels == null)
            {
                // Resolved from RarityLevelIds on the first read and cached. The RarityLevelIds
                // setter leaves this cache in place, so ids assigned after the first read are not
                // reflected here.
                _rarityLevels = PartialHelper.GetList<RarityLevelConfiguration>(this.RarityLevelIds);
            }

            return _rarityLevels;
        }
    }

    public CombatStatsRatios StatsPOWEquivalent
    {
        get
        {
            if (_statsPOWEquivalent == null)
            {
                // Resolved from StatsPOWEquivalentId on the first read and cached the same way as
                // the rarity levels.
                _statsPOWEquivalent = PartialHelper.GetComponent<CombatStatsRatios>(this.StatsPOWEquivalentId);
            }

            return _statsPOWEquivalent;
        }
    }

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // Each setter records that its field was assigned. ToString relies on these flags, while
        // Write checks only for null.
        __isset.id = true;
        this._id = value;
      }
    }

    public List<string> RarityLevelIds
    {
      get
      {
        return _rarityLevelIds;
      }
      set
      {
        __isset.rarityLevelIds = true;
        this._rarityLevelIds = value;
      }
    }

    public string StatsPOWEquivalentId
    {
      get
      {
        return _statsPOWEquivalentId;
      }
      set
      {
        __isset.statsPOWEquivalentId = true;
        this._statsPOWEquivalentId = value;
      }
    }

    public int UnequippedGearLimit
    {
      get
      {
        return _unequippedGearLimit;
      }
      set
      {
        __isset.unequippedGearLimit = true;
        this._unequippedGearLimit = value;
      }
    }

    /// <summary>
    /// Per-field flags set by the property setters, including when Read assigns a field; a field
    /// never assigned keeps false.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool rarityLevelIds;
      public bool statsPOWEquivalentId;
      public bool unequippedGearLimit;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads fields until the Stop marker, so fields may arrive in any order.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        // A known field id whose wire type does not match is skipped, as is any other id, so such
        // data is passed over rather than stored.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // Assigning a new list first marks the field as set and replaces any earlier list;
                // the elements are then appended through the getter.
                RarityLevelIds = new List<string>();
                TList _list20 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                {
                  string _elem22;
                  _elem22 = iprot.ReadString();
                  RarityLevelIds.Add(_elem22);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              StatsPOWEquivalentId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              UnequippedGearLimit = iprot.ReadI32();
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
      TStruct struc = new TStruct("GearConfiguration");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Reference fields are written only when non-null, so a null Id, id list or ratio id is left
      // out of the output.
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (RarityLevelIds != null) {
        field.Name = "rarityLevelIds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, RarityLevelIds.Count));
          foreach (string _iter23 in RarityLevelIds)
          {
            oprot.WriteString(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StatsPOWEquivalentId != null) {
        field.Name = "statsPOWEquivalentId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StatsPOWEquivalentId);
        oprot.WriteFieldEnd();
      }
      // The limit is written on every call, even if it was never set, in which case 0 goes out.
      field.Name = "unequippedGearLimit";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(UnequippedGearLimit);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GearConfiguration(");
      // Tracks whether a separator is needed; for example, with only Id "a" and a limit of 5 set,
      // the result is GearConfiguration(Id: a, UnequippedGearLimit: 5).
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(this.Id);
      }
      if (RarityLevelIds != null && __isset.rarityLevelIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RarityLevelIds: ");
        // Appends the list object itself, so the text is whatever the list's ToString returns
        // rather than each element.
        __sb.Append(RarityLevelIds);
      }
      if (StatsPOWEquivalentId != null && __isset.statsPOWEquivalentId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StatsPOWEquivalentId: ");
        __sb.Append(this.StatsPOWEquivalentId);
      }
      if (__isset.unequippedGearLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnequippedGearLimit: ");
        __sb.Append(this.UnequippedGearLimit);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
