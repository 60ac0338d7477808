/*
 * Pairs a Reward with the concrete items it produced: lists of character shard, gear and xp pack
 * items, all moved to and from a Thrift protocol by field id. Setters raise __isset flags. The
 * constructor fills the three lists directly with empty ones and leaves their flags false, so
 * Write emits a list only after Read or a setter has flagged it. Add merges another item's lists
 * into this one, ItemCount totals them, and Currency reads through to the nested Reward.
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
  public partial class RewardItem : TAbstractBase, TBase
  {
    /// <summary>
    /// The currency of the reward (null without a reward).
    /// </summary>
    public Currency Currency
    {
      // Passes through to Reward.Currency, so the result is also null when a reward is present but
      // has no currency.
      get { return Reward == null ? null : Reward.Currency; }
    }

    /// <summary>
    /// The number of items granted: character shards, gear and xp packs (currency not counted).
    /// </summary>
    public int ItemCount
    {
      get
      {
        // A null list counts as zero. Example: 3 shard items, no gear list and 2 xp packs give 3 +
        // 0 + 2 = 5.
        return (CharacterShardItems == null ? 0 : CharacterShardItems.Count)
          + (GearItems == null ? 0 : GearItems.Count)
          + (XpPacksItems == null ? 0 : XpPacksItems.Count);
      }
    }

    /// <summary>
    /// Appends the other item's character shards, gear and xp packs to this one's lists; the
    /// reward (and its currency) is left as it is.
    /// </summary>
    public void Add(RewardItem other)
    {
      // A null argument leaves this item unchanged.
      if (other == null)
      {
        return;
      }
      // This item's lists must be non-null, as the constructor makes them; a list set to null
      // through a setter would make AddRange fail with a null reference. Appending leaves the
      // isset flags unchanged, and the added element objects are shared with other. Example: 2
      // gear items plus 3 give 5.
      if (other.CharacterShardItems != null) CharacterShardItems.AddRange(other.CharacterShardItems);
      if (other.GearItems != null) GearItems.AddRange(other.GearItems);
      if (other.XpPacksItems != null) XpPacksItems.AddRange(other.XpPacksItems);
    }

    private Reward _reward;
    private List<CharacterShardItem> _characterShardItems;
    private List<GearItem> _gearItems;
    private List<XpPackItem> _xpPacksItems;

    /// <summary>
    /// Flags raised by the setters; Write and ToString need both the flag and a non-null value.
    /// </summary>
    public Isset __isset;

    public Reward Reward
    {
      get
      {
        return _reward;
      }
      set
      {
        __isset.reward = true;
        this._reward = value;
      }
    }

    public List<CharacterShardItem> CharacterShardItems
    {
      get
      {
        return _characterShardItems;
      }
      set
      {
        __isset.characterShardItems = true;
        this._characterShardItems = value;
      }
    }

    public List<GearItem> GearItems
    {
      get
      {
        return _gearItems;
      }
      set
      {
        __isset.gearItems = true;
        this._gearItems = value;
      }
    }

    public List<XpPackItem> XpPacksItems
    {
      get
      {
        return _xpPacksItems;
      }
      set
      {
        __isset.xpPacksItems = true;
        this._xpPacksItems = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool reward;
      public bool characterShardItems;
      public bool gearItems;
      public bool xpPacksItems;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public RewardItem() {
      this._characterShardItems = new List<CharacterShardItem>();
      this._gearItems = new List<GearItem>();
      this._xpPacksItems = new List<XpPackItem>();
    }

    /// <summary>
    /// Reads until the Stop marker. The reward is built as a new Reward, whose own lists start
    /// empty, and is read from the same protocol. Each list field with the List type gets a fresh
    /// list through its setter, filled with the announced number of elements, each read by its own
    /// Read. Unknown ids and mismatched types are skipped, and absent fields keep their values.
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
            if (field.Type == TType.Struct) {
              Reward = new Reward();
              Reward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                CharacterShardItems = new List<CharacterShardItem>();
                // The header's Count sets exactly how many elements are read; zero gives an empty
                // but flagged list.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CharacterShardItem _elem3;
                  _elem3 = new CharacterShardItem();
                  _elem3.Read(iprot);
                  CharacterShardItems.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                GearItems = new List<GearItem>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  GearItem _elem6;
                  _elem6 = new GearItem();
                  _elem6.Read(iprot);
                  GearItems.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                XpPacksItems = new List<XpPackItem>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  XpPackItem _elem9;
                  _elem9 = new XpPackItem();
                  _elem9.Read(iprot);
                  XpPacksItems.Add(_elem9);
                }
                iprot.ReadListEnd();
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

    /// <summary>
    /// Fields are written in id order and only when they are non-null and flagged; the nested
    /// reward writes its own struct inside field 1.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RewardItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Reward != null && __isset.reward) {
        field.Name = "reward";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Reward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CharacterShardItems != null && __isset.characterShardItems) {
        field.Name = "characterShardItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken before the elements are written, so the list must not change
          // while Write runs.
          oprot.WriteListBegin(new TList(TType.Struct, CharacterShardItems.Count));
          foreach (CharacterShardItem _iter10 in CharacterShardItems)
          {
            _iter10.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GearItems != null && __isset.gearItems) {
        field.Name = "gearItems";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GearItems.Count));
          foreach (GearItem _iter11 in GearItems)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (XpPacksItems != null && __isset.xpPacksItems) {
        field.Name = "xpPacksItems";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, XpPacksItems.Count));
          foreach (XpPackItem _iter12 in XpPacksItems)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RewardItem(");
      bool __first = true;
      if (Reward != null && __isset.reward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reward: ");
        // The nested Reward prints through its own ToString override, so its fields appear; the
        // lists below print only their default text, not their elements.
        __sb.Append(Reward);
      }
      if (CharacterShardItems != null && __isset.characterShardItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterShardItems: ");
        __sb.Append(CharacterShardItems);
      }
      if (GearItems != null && __isset.gearItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearItems: ");
        __sb.Append(GearItems);
      }
      if (XpPacksItems != null && __isset.xpPacksItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("XpPacksItems: ");
        __sb.Append(XpPacksItems);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
