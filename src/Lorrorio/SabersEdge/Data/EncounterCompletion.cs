/*
 * Holds an encounter rating and a loot timestamp, and moves them to and from a Thrift protocol.
 * Each property setter also raises a flag in __isset. Read assigns through those setters, so after
 * Read the flags show which fields the input carried. Write emits both fields whatever the flags
 * say, while ToString lists only the flagged ones.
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
  public partial class EncounterCompletion : TAbstractBase, TBase
  {
    private int _rating;
    private double _lastRewardCharacterLootTimestamp;

    /// <summary>
    /// Presence flags, one per field. They start false and only the property setters turn them on,
    /// so assigning the default value 0 still marks a field as set.
    /// </summary>
    public Isset __isset;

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

    public double LastRewardCharacterLootTimestamp
    {
      get
      {
        return _lastRewardCharacterLootTimestamp;
      }
      set
      {
        __isset.lastRewardCharacterLootTimestamp = true;
        this._lastRewardCharacterLootTimestamp = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool rating;
      public bool lastRewardCharacterLootTimestamp;
    }

    public EncounterCompletion() {
    }

    /// <summary>
    /// Consumes field headers until the Stop marker. An unknown id, or a known id with an
    /// unexpected wire type, is skipped, and that field keeps its current value and flag.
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
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              LastRewardCharacterLootTimestamp = iprot.ReadDouble();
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
      TStruct struc = new TStruct("EncounterCompletion");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "rating";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Both fields go out unconditionally: with only Rating = 3 assigned, the output holds field
      // 1 = 3 and field 2 = 0.0, and a reader then marks both as set.
      oprot.WriteI32(Rating);
      oprot.WriteFieldEnd();
      field.Name = "lastRewardCharacterLootTimestamp";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(LastRewardCharacterLootTimestamp);
      oprot.WriteFieldEnd();
      // The Stop marker ends the struct; Read relies on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Only flagged fields appear, comma-separated: Rating = 3 alone gives
    /// "EncounterCompletion(Rating: 3)", and nothing set gives "EncounterCompletion()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("EncounterCompletion(");
      bool __first = true;
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      if (__isset.lastRewardCharacterLootTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastRewardCharacterLootTimestamp: ");
        __sb.Append(LastRewardCharacterLootTimestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
