/*
 * Describes what a player is granted: an optional Currency plus lists of character, gear, xp pack
 * and random entries, all read from and written to a Thrift protocol by field id. Setters record
 * each assignment in __isset, and Write emits a field only when it is non-null and flagged. The
 * parameterless constructor gives empty lists without raising their flags, so a list is written
 * only after Read or a setter has flagged it. Count totals the granted things, and operator +
 * merges two rewards into a new one.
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
  public partial class Reward : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// A reward of the given currency only (the reward lists start empty).
    /// </summary>
    public Reward(Currency currency) : this()
    {
      // Assigned through the setter, so the currency is flagged and Write will emit it.
      Currency = currency;
    }

    /// <summary>
    /// The number of things the reward grants: one per character, gear and xp pack entry, one per
    /// draw of each random entry (its Quantity), and one per currency with an amount above zero
    /// (the currency cards that RewardSpawner shows). A loot pack option of ten draws counts 10.
    /// </summary>
    public int Count
    {
      get
      {
        // Example: 2 characters, 1 gear, randoms with Quantity 10 and 1, and a currency with
        // Doubloons 50, Stones 0 and Energy 5 give 2 + 1 + 11 + 2 = 16.
        int count = 0;
        // A null list adds nothing. The constructor makes the lists non-null, but a setter may
        // assign null.
        if (RewardCharacters != null) count += RewardCharacters.Count;
        if (RewardGears != null) count += RewardGears.Count;
        if (RewardXpPacks != null) count += RewardXpPacks.Count;
        // Each random entry adds its Quantity, so an entry with Quantity 0 adds nothing.
        if (RewardRandoms != null) count += RewardRandoms.Sum(r => r.Quantity);
        // The cast to object compares the reference directly, so any == operator defined for
        // Currency is not used for this null test.
        if ((object)Currency != null)
        {
          if (Currency.Doubloons > 0) count++;
          if (Currency.Stones > 0) count++;
          if (Currency.Energy > 0) count++;
          // Custom currencies count one per entry whose value is above zero, the same as the three
          // fixed kinds.
          count += Currency.CustomCurrencies.Count(kvp => kvp.Value > 0);
        }
        return count;
      }
    }

    /// <summary>
    /// A new reward (no id) holding both rewards' entries and the sum of their currencies; a
    /// missing currency counts as zero, and the result's currency is a new object unless both are
    /// missing. A null operand gives the other one.
    /// </summary>
    public static Reward operator +(Reward r1, Reward r2)
    {
      // Both null checks compare object references and bypass any == defined for Reward. With both
      // operands null, the result is null.
      if ((object)r1 == null) return r2;
      if ((object)r2 == null) return r1;

      // The result has no Id set and starts with the constructor's empty lists.
      Reward sum = new Reward();
      Currency c1 = r1.Currency;
      Currency c2 = r2.Currency;
      // The currency is summed only when at least one side has one. A missing side is replaced by
      // a new Currency, so Currency's + operator always receives two objects. Example: with c1
      // null and c2 holding 30 doubloons, the sum is computed as new Currency() + c2.
      if ((object)c1 != null || (object)c2 != null)
      {
        sum.Currency = ((object)c1 == null ? new Currency() : c1) + ((object)c2 == null ? new Currency() : c2);
      }
      // Entries are appended r1 first, then r2, and duplicates are kept. The new lists hold the
      // same element objects as the operands. Example: 2 characters plus 1 character give a list
      // of 3.
      AddRange(sum.RewardCharacters, r1.RewardCharacters, r2.RewardCharacters);
      AddRange(sum.RewardGears, r1.RewardGears, r2.RewardGears);
      AddRange(sum.RewardXpPacks, r1.RewardXpPacks, r2.RewardXpPacks);
      AddRange(sum.RewardRandoms, r1.RewardRandoms, r2.RewardRandoms);
      return sum;
    }

    /// <summary>
    /// Appends first and then second to target, skipping either one when it is null. target must
    /// not be null; lists made by the constructor meet this.
    /// </summary>
    private static void AddRange<T>(List<T> target, List<T> first, List<T> second)
    {
      if (first != null) target.AddRange(first);
      if (second != null) target.AddRange(second);
    }

    private string _id;
    private Currency _currency;
    private List<RewardCharacter> _rewardCharacters;
    private List<RewardGear> _rewardGears;
    private List<RewardXpPack> _rewardXpPacks;
    private List<RewardRandom> _rewardRandoms;

    /// <summary>
    /// Flags raised by the setters; Write and ToString need both the flag and a non-null value.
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

    public Currency Currency
    {
      get
      {
        return _currency;
      }
      set
      {
        __isset.currency = true;
        this._currency = value;
      }
    }

    public List<RewardCharacter> RewardCharacters
    {
      get
      {
        return _rewardCharacters;
      }
      set
      {
        __isset.rewardCharacters = true;
        this._rewardCharacters = value;
      }
    }

    public List<RewardGear> RewardGears
    {
      get
      {
        return _rewardGears;
      }
      set
      {
        __isset.rewardGears = true;
        this._rewardGears = value;
      }
    }

    public List<RewardXpPack> RewardXpPacks
    {
      get
      {
        return _rewardXpPacks;
      }
      set
      {
        __isset.rewardXpPacks = true;
        this._rewardXpPacks = value;
      }
    }

    public List<RewardRandom> RewardRandoms
    {
      get
      {
        return _rewardRandoms;
      }
      set
      {
        __isset.rewardRandoms = true;
        this._rewardRandoms = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool currency;
      public bool rewardCharacters;
      public bool rewardGears;
      public bool rewardXpPacks;
      public bool rewardRandoms;
    }

    /// <summary>
    /// The lists start empty (not null); Read replaces those present in the data.
    /// </summary>
    public Reward() {
      this._rewardCharacters = new List<RewardCharacter>();
      this._rewardGears = new List<RewardGear>();
      this._rewardXpPacks = new List<RewardXpPack>();
      this._rewardRandoms = new List<RewardRandom>();
    }

    /// <summary>
    /// Reads until the Stop marker. For each list field present with the List wire type, a fresh
    /// list is assigned through the setter, which replaces the constructor's empty list and flags
    /// it; each element is then read with its own Read. Unknown ids and mismatched types are
    /// skipped, and missing fields keep their values.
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Currency is created and flagged, then its fields are read from the same
              // protocol.
              Currency = new Currency();
              Currency.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                RewardCharacters = new List<RewardCharacter>();
                TList _list1 = iprot.ReadListBegin();
                // The list header's Count sets exactly how many elements are read; a count of zero
                // leaves an empty but flagged list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  RewardCharacter _elem3;
                  _elem3 = new RewardCharacter();
                  _elem3.Read(iprot);
                  RewardCharacters.Add(_elem3);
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
                RewardGears = new List<RewardGear>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  RewardGear _elem6;
                  _elem6 = new RewardGear();
                  _elem6.Read(iprot);
                  RewardGears.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                RewardXpPacks = new List<RewardXpPack>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  RewardXpPack _elem9;
                  _elem9 = new RewardXpPack();
                  _elem9.Read(iprot);
                  RewardXpPacks.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                RewardRandoms = new List<RewardRandom>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  RewardRandom _elem12;
                  _elem12 = new RewardRandom();
                  _elem12.Read(iprot);
                  RewardRandoms.Add(_elem12);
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
    /// Each flagged, non-null field is written in id order. Each list is written with a header of
    /// element type Struct and its current count, followed by every element's own Write.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Reward");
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
      if (Currency != null && __isset.currency) {
        field.Name = "currency";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Currency.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RewardCharacters != null && __isset.rewardCharacters) {
        field.Name = "rewardCharacters";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken before the elements are written, so the list must not change
          // while Write runs.
          oprot.WriteListBegin(new TList(TType.Struct, RewardCharacters.Count));
          foreach (RewardCharacter _iter13 in RewardCharacters)
          {
            _iter13.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardGears != null && __isset.rewardGears) {
        field.Name = "rewardGears";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardGears.Count));
          foreach (RewardGear _iter14 in RewardGears)
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardXpPacks != null && __isset.rewardXpPacks) {
        field.Name = "rewardXpPacks";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardXpPacks.Count));
          foreach (RewardXpPack _iter15 in RewardXpPacks)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RewardRandoms != null && __isset.rewardRandoms) {
        field.Name = "rewardRandoms";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RewardRandoms.Count));
          foreach (RewardRandom _iter16 in RewardRandoms)
          {
            _iter16.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Reward(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Currency != null && __isset.currency) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Currency: ");
        __sb.Append(Currency);
      }
      if (RewardCharacters != null && __isset.rewardCharacters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardCharacters: ");
        // Lists are appended through their default ToString, so element contents are not printed;
        // the nested Currency uses its own ToString.
        __sb.Append(RewardCharacters);
      }
      if (RewardGears != null && __isset.rewardGears) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardGears: ");
        __sb.Append(RewardGears);
      }
      if (RewardXpPacks != null && __isset.rewardXpPacks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardXpPacks: ");
        __sb.Append(RewardXpPacks);
      }
      if (RewardRandoms != null && __isset.rewardRandoms) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RewardRandoms: ");
        __sb.Append(RewardRandoms);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
