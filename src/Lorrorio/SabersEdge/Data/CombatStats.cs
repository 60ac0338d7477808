/*
 * Carries a character's combat figures, six integer stats and eleven double ratios, and moves them
 * over a Thrift protocol under field ids 1 to 17. The copy constructor duplicates values and
 * set-flags together. GetStatDisplayFormated picks one stat by StatsType for display and converts
 * ratios to whole percentages through Percent. Read, Write and ToString handle the wire and text
 * forms. Write sends all seventeen fields regardless of __isset, unset ones as 0, while ToString
 * prints only flagged fields, so the two views can differ for an object that was never fully set.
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
  public partial class CombatStats : TAbstractBase, TBase
  {
    /// <summary>
    /// A copy of the given stats; fields unset there stay unset here.
    /// </summary>
    public CombatStats(CombatStats other) : this()
    {
      // A null source leaves the new object as the parameterless constructor made it: every value
      // zero and no flags set.
      if (other == null)
      {
        return;
      }

      // Isset is a struct, so this copies the flags by value; later changes to either object's
      // flags don't affect the other.
      __isset = other.__isset;
      // Fields are assigned directly rather than through the setters, which would raise every
      // flag; going around them keeps the copied flags exact. All seventeen backing fields are
      // listed here, so a new stat also needs a line here.
      _melee = other._melee;
      _ranged = other._ranged;
      _faction = other._faction;
      _special = other._special;
      _health = other._health;
      _healingRatio = other._healingRatio;
      _shieldRatio = other._shieldRatio;
      _meleeDefenseRatio = other._meleeDefenseRatio;
      _rangedDefenseRatio = other._rangedDefenseRatio;
      _specialDefenseRatio = other._specialDefenseRatio;
      _factionDefenseRatio = other._factionDefenseRatio;
      _resistanceRatio = other._resistanceRatio;
      _criticalHitRatio = other._criticalHitRatio;
      _fumbleHitRatio = other._fumbleHitRatio;
      _speedRatio = other._speedRatio;
      _modifierPOW = other._modifierPOW;
      _speedAtStart = other._speedAtStart;
    }

    /// <summary>
    /// The stat as a whole number for display: the flat stats as they are, the ratios as
    /// percentages rounded to the nearest unit (a ShieldRatio of 0.125 shows as 13).
    /// </summary>
    public int GetStatDisplayFormated(StatsType statsType)
    {
      // Flat stats come back unchanged and every ratio goes through Percent. An unset stat reads
      // as its default and so yields 0.
      switch (statsType)
      {
        case StatsType.AttackMelee: return Melee;
        case StatsType.AttackRanged: return Ranged;
        case StatsType.Faction: return Faction;
        case StatsType.Special: return Special;
        case StatsType.Health: return Health;
        case StatsType.SpeedAtStart: return SpeedAtStart;
        // Example: a HealingRatio of 0.3 gives 30, and one of 1.5 gives 150, since nothing clamps
        // the ratio.
        case StatsType.HealingRatio: return Percent(HealingRatio);
        case StatsType.ShieldRatio: return Percent(ShieldRatio);
        case StatsType.MeleeDefenseRatio: return Percent(MeleeDefenseRatio);
        case StatsType.RangedDefenseRatio: return Percent(RangedDefenseRatio);
        case StatsType.SpecialDefenseRatio: return Percent(SpecialDefenseRatio);
        case StatsType.FactionDefenseRatio: return Percent(FactionDefenseRatio);
        case StatsType.ResistanceRatio: return Percent(ResistanceRatio);
        case StatsType.CriticalHitRatio: return Percent(CriticalHitRatio);
        case StatsType.FumbleHitRatio: return Percent(FumbleHitRatio);
        case StatsType.SpeedRatio: return Percent(SpeedRatio);
        // ModifierPow maps to the ModifierPOW property and is shown as a percentage like the other
        // ratios.
        case StatsType.ModifierPow: return Percent(ModifierPOW);
        // Covers any StatsType without a case above, so such a stat type always shows as 0.
        default: return 0;
      }
    }

    private static int Percent(double ratio)
    {
      // Multiplies by 100 and rounds halves away from zero. The int cast then only drops the zero
      // fraction left by rounding. Example: -0.125 becomes -12.5 and rounds to -13, not -12.
      return (int)Math.Round(ratio * 100, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Backing fields. The setters raise the __isset flags, and the copy constructor sets them by
    /// copying.
    /// </summary>
    private int _melee;
    private int _ranged;
    private int _faction;
    private int _special;
    private int _health;
    /// <summary>
    /// Ratios are doubles that Percent scales by 100 for display; the setters place no limit on
    /// their range.
    /// </summary>
    private double _healingRatio;
    private double _shieldRatio;
    private double _meleeDefenseRatio;
    private double _rangedDefenseRatio;
    private double _specialDefenseRatio;
    private double _factionDefenseRatio;
    private double _resistanceRatio;
    private double _criticalHitRatio;
    private double _fumbleHitRatio;
    private double _speedRatio;
    private double _modifierPOW;
    /// <summary>
    /// Stored as an int and shown unchanged, unlike the ratio fields above it.
    /// </summary>
    private int _speedAtStart;

    /// <summary>
    /// Public flags, one per stat. Clearing a flag hides that stat from ToString but not from
    /// Write, which ignores the flags.
    /// </summary>
    public Isset __isset;

    public int Melee
    {
      get
      {
        return _melee;
      }
      set
      {
        // Each setter raises its flag even when the new value is 0 or equal to the old one. No
        // code in this class lowers a flag once it is raised.
        __isset.melee = true;
        this._melee = value;
      }
    }

    public int Ranged
    {
      get
      {
        return _ranged;
      }
      set
      {
        __isset.ranged = true;
        this._ranged = value;
      }
    }

    public int Faction
    {
      get
      {
        return _faction;
      }
      set
      {
        __isset.faction = true;
        this._faction = value;
      }
    }

    public int Special
    {
      get
      {
        return _special;
      }
      set
      {
        __isset.special = true;
        this._special = value;
      }
    }

    public int Health
    {
      get
      {
        return _health;
      }
      set
      {
        __isset.health = true;
        this._health = value;
      }
    }

    public double HealingRatio
    {
      get
      {
        return _healingRatio;
      }
      set
      {
        __isset.healingRatio = true;
        this._healingRatio = value;
      }
    }

    public double ShieldRatio
    {
      get
      {
        return _shieldRatio;
      }
      set
      {
        __isset.shieldRatio = true;
        this._shieldRatio = value;
      }
    }

    public double MeleeDefenseRatio
    {
      get
      {
        return _meleeDefenseRatio;
      }
      set
      {
        __isset.meleeDefenseRatio = true;
        this._meleeDefenseRatio = value;
      }
    }

    public double RangedDefenseRatio
    {
      get
      {
        return _rangedDefenseRatio;
      }
      set
      {
        __isset.rangedDefenseRatio = true;
        this._rangedDefenseRatio = value;
      }
    }

    public double SpecialDefenseRatio
    {
      get
      {
        return _specialDefenseRatio;
      }
      set
      {
        __isset.specialDefenseRatio = true;
        this._specialDefenseRatio = value;
      }
    }

    public double FactionDefenseRatio
    {
      get
      {
        return _factionDefenseRatio;
      }
      set
      {
        __isset.factionDefenseRatio = true;
        this._factionDefenseRatio = value;
      }
    }

    public double ResistanceRatio
    {
      get
      {
        return _resistanceRatio;
      }
      set
      {
        __isset.resistanceRatio = true;
        this._resistanceRatio = value;
      }
    }

    public double CriticalHitRatio
    {
      get
      {
        return _criticalHitRatio;
      }
      set
      {
        __isset.criticalHitRatio = true;
        this._criticalHitRatio = value;
      }
    }

    public double FumbleHitRatio
    {
      get
      {
        return _fumbleHitRatio;
      }
      set
      {
        __isset.fumbleHitRatio = true;
        this._fumbleHitRatio = value;
      }
    }

    public double SpeedRatio
    {
      get
      {
        return _speedRatio;
      }
      set
      {
        __isset.speedRatio = true;
        this._speedRatio = value;
      }
    }

    public double ModifierPOW
    {
      get
      {
        return _modifierPOW;
      }
      set
      {
        __isset.modifierPOW = true;
        this._modifierPOW = value;
      }
    }

    public int SpeedAtStart
    {
      get
      {
        return _speedAtStart;
      }
      set
      {
        __isset.speedAtStart = true;
        this._speedAtStart = value;
      }
    }


    /// <summary>
    /// One flag per backing field, seventeen in all; the copy constructor copies this struct whole.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool melee;
      public bool ranged;
      public bool faction;
      public bool special;
      public bool health;
      public bool healingRatio;
      public bool shieldRatio;
      public bool meleeDefenseRatio;
      public bool rangedDefenseRatio;
      public bool specialDefenseRatio;
      public bool factionDefenseRatio;
      public bool resistanceRatio;
      public bool criticalHitRatio;
      public bool fumbleHitRatio;
      public bool speedRatio;
      public bool modifierPOW;
      public bool speedAtStart;
    }

    /// <summary>
    /// Leaves every stat at 0 and every flag false; the copy constructor chains here first.
    /// </summary>
    public CombatStats() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads until Stop. Fields absent from the stream keep their current values and flags, so
      // reading into a used object merges rather than resets.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Ids 1 to 5 and 17 must be I32; any other wire type is skipped and leaves the stat as
            // it was.
            if (field.Type == TType.I32) {
              // Assigning through the setter raises the stat's flag, so a stat that was read is
              // flagged even when its value is 0.
              Melee = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Ranged = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Faction = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Special = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Health = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Ids 6 to 16 must be Double; an I32 sent for a ratio is skipped, not converted.
            if (field.Type == TType.Double) {
              HealingRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              ShieldRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              MeleeDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              RangedDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              SpecialDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              FactionDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              ResistanceRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              CriticalHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              FumbleHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Double) {
              SpeedRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Double) {
              ModifierPOW = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              // SpeedAtStart is an integer stat even though it follows the ratios in id order.
              SpeedAtStart = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Any id outside 1 to 17 is skipped, so streams with extra fields still read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, whether it was read or skipped, to keep the protocol's field
        // framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CombatStats");
      // The struct name passed here is for the protocol's framing; Read ignores what
      // ReadStructBegin returns.
      oprot.WriteStructBegin(struc);
      // One TField is reused, with Name, Type and ID rewritten before each header.
      TField field = new TField();
      // Every field is written in id order with no __isset check. An unset stat goes out as 0 or
      // 0.0, and a reader then treats it as set.
      field.Name = "melee";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Melee);
      oprot.WriteFieldEnd();
      field.Name = "ranged";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Ranged);
      oprot.WriteFieldEnd();
      field.Name = "faction";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Faction);
      oprot.WriteFieldEnd();
      field.Name = "special";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Special);
      oprot.WriteFieldEnd();
      field.Name = "health";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Health);
      oprot.WriteFieldEnd();
      // From here through id 16 the wire type is Double. Read skips a type mismatch, so the Type
      // set here and the checks in Read must agree.
      field.Name = "healingRatio";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealingRatio);
      oprot.WriteFieldEnd();
      field.Name = "shieldRatio";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ShieldRatio);
      oprot.WriteFieldEnd();
      field.Name = "meleeDefenseRatio";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MeleeDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "rangedDefenseRatio";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(RangedDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "specialDefenseRatio";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpecialDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "factionDefenseRatio";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FactionDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "resistanceRatio";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ResistanceRatio);
      oprot.WriteFieldEnd();
      field.Name = "criticalHitRatio";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CriticalHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "fumbleHitRatio";
      field.Type = TType.Double;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FumbleHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "speedRatio";
      field.Type = TType.Double;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedRatio);
      oprot.WriteFieldEnd();
      field.Name = "modifierPOW";
      field.Type = TType.Double;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ModifierPOW);
      oprot.WriteFieldEnd();
      // SpeedAtStart switches back to I32 and keeps id 17.
      field.Name = "speedAtStart";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SpeedAtStart);
      oprot.WriteFieldEnd();
      // The Stop marker ends Read's loop; nothing may be written after it inside this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CombatStats(");
      // __first keeps the separator off the first printed stat. Unflagged stats are skipped
      // entirely, so the output may list fewer than seventeen.
      bool __first = true;
      if (__isset.melee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Melee: ");
        __sb.Append(Melee);
      }
      if (__isset.ranged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ranged: ");
        __sb.Append(Ranged);
      }
      if (__isset.faction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Faction: ");
        __sb.Append(Faction);
      }
      if (__isset.special) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Special: ");
        __sb.Append(Special);
      }
      if (__isset.health) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Health: ");
        __sb.Append(Health);
      }
      if (__isset.healingRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HealingRatio: ");
        // Doubles are appended with the current culture's number format, so the decimal separator
        // can differ between machines.
        __sb.Append(HealingRatio);
      }
      if (__isset.shieldRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShieldRatio: ");
        // Ratios print raw, such as 0.125, not as the percentages that GetStatDisplayFormated
        // produces.
        __sb.Append(ShieldRatio);
      }
      if (__isset.meleeDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MeleeDefenseRatio: ");
        __sb.Append(MeleeDefenseRatio);
      }
      if (__isset.rangedDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RangedDefenseRatio: ");
        __sb.Append(RangedDefenseRatio);
      }
      if (__isset.specialDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialDefenseRatio: ");
        __sb.Append(SpecialDefenseRatio);
      }
      if (__isset.factionDefenseRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FactionDefenseRatio: ");
        __sb.Append(FactionDefenseRatio);
      }
      if (__isset.resistanceRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResistanceRatio: ");
        __sb.Append(ResistanceRatio);
      }
      if (__isset.criticalHitRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CriticalHitRatio: ");
        __sb.Append(CriticalHitRatio);
      }
      if (__isset.fumbleHitRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FumbleHitRatio: ");
        __sb.Append(FumbleHitRatio);
      }
      if (__isset.speedRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedRatio: ");
        __sb.Append(SpeedRatio);
      }
      if (__isset.modifierPOW) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModifierPOW: ");
        __sb.Append(ModifierPOW);
      }
      if (__isset.speedAtStart) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpeedAtStart: ");
        __sb.Append(SpeedAtStart);
      }
      // Example: a copy of stats with only Melee = 40 and ShieldRatio = 0.125 set prints
      // "CombatStats(Melee: 40, ShieldRatio: 0.125)" under a culture that uses a dot.
      __sb.Append(")");
      // An object with no flags set yields "CombatStats()".
      return __sb.ToString();
    }

  }
}
