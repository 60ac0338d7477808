/*
 * Holds six numeric settings (experience needed, encounter experience and doubloon rewards,
 * reputation points, character power and a minimum gear power) and moves them to and from a Thrift
 * protocol. Each property setter also raises a matching flag in __isset. Read assigns through the
 * setters, so afterwards a flag is set exactly for each field the stream carried with the expected
 * wire type. Write sends all six fields whatever the flags say, so a field missing from the input
 * goes back out as 0. ToString, in contrast, lists only the flagged fields.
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
  public partial class ConfigurationItem : TAbstractBase, TBase
  {
    private int _experienceNeeded;
    private int _encounterExperienceReward;
    private int _encounterDoubloonReward;
    private int _reputationPoints;
    private int _characterPower;
    private double _minimumGearPower;

    /// <summary>
    /// Per-field presence flags. A new object has them all false, and only the property setters
    /// turn them on. Assigning 0 through a setter still counts as set, and ToString shows it.
    /// </summary>
    public Isset __isset;

    public int ExperienceNeeded
    {
      get
      {
        return _experienceNeeded;
      }
      set
      {
        __isset.experienceNeeded = true;
        this._experienceNeeded = value;
      }
    }

    public int EncounterExperienceReward
    {
      get
      {
        return _encounterExperienceReward;
      }
      set
      {
        __isset.encounterExperienceReward = true;
        this._encounterExperienceReward = value;
      }
    }

    public int EncounterDoubloonReward
    {
      get
      {
        return _encounterDoubloonReward;
      }
      set
      {
        __isset.encounterDoubloonReward = true;
        this._encounterDoubloonReward = value;
      }
    }

    public int ReputationPoints
    {
      get
      {
        return _reputationPoints;
      }
      set
      {
        __isset.reputationPoints = true;
        this._reputationPoints = value;
      }
    }

    public int CharacterPower
    {
      get
      {
        return _characterPower;
      }
      set
      {
        __isset.characterPower = true;
        this._characterPower = value;
      }
    }

    public double MinimumGearPower
    {
      get
      {
        return _minimumGearPower;
      }
      set
      {
        __isset.minimumGearPower = true;
        this._minimumGearPower = value;
      }
    }


    /// <summary>
    /// One flag for each field, named after its wire field. Being a struct, it is copied by value
    /// when __isset is read into a local, so changing that copy leaves this object's flags as they
    /// were.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool experienceNeeded;
      public bool encounterExperienceReward;
      public bool encounterDoubloonReward;
      public bool reputationPoints;
      public bool characterPower;
      public bool minimumGearPower;
    }

    /// <summary>
    /// Leaves every field at its default of 0 or 0.0 and every flag false.
    /// </summary>
    public ConfigurationItem() {
    }

    /// <summary>
    /// Reads fields until the Stop marker, in whatever order the stream gives them. A known id with
    /// the expected type is stored through its setter. A known id with another type, or an unknown
    /// id, is skipped whole with TProtocolUtil.Skip, so the stream stays aligned on the next field.
    /// A repeated id overwrites the earlier value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop ends the struct, and ReadFieldEnd is not called for it.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ExperienceNeeded = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              EncounterExperienceReward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              EncounterDoubloonReward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ReputationPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CharacterPower = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Field 6 alone is a double. Sent as I32 it is skipped, and MinimumGearPower keeps its
            // previous value and flag.
            if (field.Type == TType.Double) {
              MinimumGearPower = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids outside 1 to 6 are skipped, so a stream carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields 1 to 6 in id order with no presence check, then the Stop marker. The names,
    /// types and ids here must match the cases Read switches on.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ConfigurationItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "experienceNeeded";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ExperienceNeeded);
      oprot.WriteFieldEnd();
      field.Name = "encounterExperienceReward";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EncounterExperienceReward);
      oprot.WriteFieldEnd();
      field.Name = "encounterDoubloonReward";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EncounterDoubloonReward);
      oprot.WriteFieldEnd();
      field.Name = "reputationPoints";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ReputationPoints);
      oprot.WriteFieldEnd();
      field.Name = "characterPower";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CharacterPower);
      oprot.WriteFieldEnd();
      field.Name = "minimumGearPower";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MinimumGearPower);
      oprot.WriteFieldEnd();
      // This Stop marker is what ends the reading loop in Read on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds, for example, ConfigurationItem(ExperienceNeeded: 100, CharacterPower: 5) when only
    /// those two were set. __first keeps the comma separator off the first entry; with nothing set
    /// the result is ConfigurationItem().
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ConfigurationItem(");
      bool __first = true;
      if (__isset.experienceNeeded) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExperienceNeeded: ");
        __sb.Append(ExperienceNeeded);
      }
      if (__isset.encounterExperienceReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterExperienceReward: ");
        __sb.Append(EncounterExperienceReward);
      }
      if (__isset.encounterDoubloonReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EncounterDoubloonReward: ");
        __sb.Append(EncounterDoubloonReward);
      }
      if (__isset.reputationPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReputationPoints: ");
        __sb.Append(ReputationPoints);
      }
      if (__isset.characterPower) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CharacterPower: ");
        __sb.Append(CharacterPower);
      }
      if (__isset.minimumGearPower) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinimumGearPower: ");
        __sb.Append(MinimumGearPower);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
