/*
 * BuffData ties a BuffInfo id and a list of buff effect ids to TurnDurationLvls, two removal flags
 * and the abilities listed in RemoveOnAbility. It moves this data to and from a Thrift protocol as
 * fields 1 to 7. The BuffInfo and BuffEffectDatas lookups turn the ids into objects through
 * PartialHelper on first read and keep the result. Read fills each list element by element and
 * goes through the setters, so whatever it reads comes out flagged in __isset. Write sends the two
 * removal flags on every call and the other fields only when non-null and flagged.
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
  public partial class BuffData : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// Caches for the two lookups; they take no part in Read, Write or ToString.
    /// </summary>
    private BuffInfo _buffInfo;
    private List<BuffEffectBase> _buffEffectDatas;

    public BuffInfo BuffInfo
    {
      // A found BuffInfo is kept, so a later change to BuffInfoId does not reach it; a null result
      // is not kept, so the next read looks again.
      get { return _buffInfo ?? (_buffInfo = PartialHelper.GetComponent<BuffInfo>(BuffInfoId)); }
    }

    /// <summary>
    /// The effects in the order of BuffEffectIds; ids that name no buff effect are left out.
    /// </summary>
    public List<BuffEffectBase> BuffEffectDatas
    {
      get
      {
        if (_buffEffectDatas == null)
        {
          // When GetList gives null, an empty list is used instead, so the property returns a list
          // even without ids.
          List<IBuffEffect> effects = PartialHelper.GetList<IBuffEffect>(BuffEffectIds) ?? new List<IBuffEffect>();
          // OfType also drops null entries; the list is built once, so effect ids changed
          // afterwards are not seen.
          _buffEffectDatas = effects.OfType<BuffEffectBase>().ToList();
        }
        return _buffEffectDatas;
      }
    }

    private string _id;
    private string _buffInfoId;
    /// <summary>
    /// Read fills it with 32-bit integers in stream order.
    /// </summary>
    private List<int> _turnDurationLvls;
    private bool _removedOnDamage;
    private bool _removedOnHeal;
    /// <summary>
    /// Held as the enum, sent and read as 32-bit integers.
    /// </summary>
    private List<AbilityType> _removeOnAbility;
    private List<string> _buffEffectIds;

    /// <summary>
    /// One flag per field, raised by its setter, also for a null value.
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

    public string BuffInfoId
    {
      get
      {
        return _buffInfoId;
      }
      set
      {
        __isset.buffInfoId = true;
        this._buffInfoId = value;
      }
    }

    public List<int> TurnDurationLvls
    {
      get
      {
        return _turnDurationLvls;
      }
      set
      {
        __isset.turnDurationLvls = true;
        this._turnDurationLvls = value;
      }
    }

    public bool RemovedOnDamage
    {
      get
      {
        return _removedOnDamage;
      }
      set
      {
        __isset.removedOnDamage = true;
        this._removedOnDamage = value;
      }
    }

    public bool RemovedOnHeal
    {
      get
      {
        return _removedOnHeal;
      }
      set
      {
        __isset.removedOnHeal = true;
        this._removedOnHeal = value;
      }
    }

    public List<AbilityType> RemoveOnAbility
    {
      get
      {
        return _removeOnAbility;
      }
      set
      {
        __isset.removeOnAbility = true;
        this._removeOnAbility = value;
      }
    }

    public List<string> BuffEffectIds
    {
      get
      {
        return _buffEffectIds;
      }
      set
      {
        __isset.buffEffectIds = true;
        this._buffEffectIds = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool buffInfoId;
      public bool turnDurationLvls;
      public bool removedOnDamage;
      public bool removedOnHeal;
      public bool removeOnAbility;
      public bool buffEffectIds;
    }

    public BuffData() {
    }

    public void Read (TProtocol iprot)
    {
      // Fields are matched by id in any order until the Stop marker; fields absent from the stream
      // keep their values and flags from before the call.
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
            if (field.Type == TType.String) {
              BuffInfoId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // Each read of field 3 replaces the list with a new one rather than adding to the
                // old.
                TurnDurationLvls = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header that Write puts first; each element
                // is read as a 32-bit integer.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  TurnDurationLvls.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              RemovedOnDamage = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              RemovedOnHeal = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                RemoveOnAbility = new List<AbilityType>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  AbilityType _elem6;
                  // The integer is cast to AbilityType without a range check, so a number that
                  // names no member is kept as it is.
                  _elem6 = (AbilityType)iprot.ReadI32();
                  RemoveOnAbility.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // As with the other lists, a new list replaces the old one; ids keep their stream
                // order, duplicates included, and BuffEffectDatas follows that order.
                BuffEffectIds = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  BuffEffectIds.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids outside 1 to 7 are skipped whole, so data with extra fields still reads.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BuffData");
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
      if (BuffInfoId != null && __isset.buffInfoId) {
        field.Name = "buffInfoId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuffInfoId);
        oprot.WriteFieldEnd();
      }
      // Lists go out as a header with element type and count, then the elements, which is the
      // shape Read expects.
      if (TurnDurationLvls != null && __isset.turnDurationLvls) {
        field.Name = "turnDurationLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, TurnDurationLvls.Count));
          foreach (int _iter10 in TurnDurationLvls)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The two removal flags are sent on every call, false when never set; the reader then sees
      // them flagged.
      field.Name = "removedOnDamage";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RemovedOnDamage);
      oprot.WriteFieldEnd();
      field.Name = "removedOnHeal";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(RemovedOnHeal);
      oprot.WriteFieldEnd();
      if (RemoveOnAbility != null && __isset.removeOnAbility) {
        field.Name = "removeOnAbility";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, RemoveOnAbility.Count));
          foreach (AbilityType _iter11 in RemoveOnAbility)
          {
            // Back to its integer value, the same form Read casts from.
            oprot.WriteI32((int)_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (BuffEffectIds != null && __isset.buffEffectIds) {
        field.Name = "buffEffectIds";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, BuffEffectIds.Count));
          foreach (string _iter12 in BuffEffectIds)
          {
            oprot.WriteString(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct for the reader's loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("BuffData(");
      // Adds ", " before every entry but the first.
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (BuffInfoId != null && __isset.buffInfoId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffInfoId: ");
        __sb.Append(BuffInfoId);
      }
      if (TurnDurationLvls != null && __isset.turnDurationLvls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TurnDurationLvls: ");
        // A list is appended through its own ToString, which for List<T> gives its type name
        // rather than its items.
        __sb.Append(TurnDurationLvls);
      }
      // The bools appear only once flagged, while Write sends them regardless.
      if (__isset.removedOnDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemovedOnDamage: ");
        __sb.Append(RemovedOnDamage);
      }
      if (__isset.removedOnHeal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemovedOnHeal: ");
        __sb.Append(RemovedOnHeal);
      }
      if (RemoveOnAbility != null && __isset.removeOnAbility) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemoveOnAbility: ");
        __sb.Append(RemoveOnAbility);
      }
      if (BuffEffectIds != null && __isset.buffEffectIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuffEffectIds: ");
        __sb.Append(BuffEffectIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
