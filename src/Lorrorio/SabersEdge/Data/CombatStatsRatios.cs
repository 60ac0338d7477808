/*
 * Holds one set of combat stat ratios, keyed by a string Id, and moves it to and from a Thrift
 * protocol. Each property setter also raises a matching flag in the public __isset value. Read
 * assigns through the properties, so the flags record which fields actually arrived. Write emits
 * the Id only when it is flagged and non-null, but emits all seventeen doubles unconditionally, so
 * unset ones go out as 0.0. ToString prints only flagged fields, which makes it the way to see
 * what a decoded message carried.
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
  public partial class CombatStatsRatios : TAbstractBase, TBase, IComponent
  {
    /// <summary>
    /// On a new instance these hold null and 0.0. Their getters cannot tell an unset value from an
    /// explicit zero, which is why the flags in __isset exist.
    /// </summary>
    private string _id;
    private double _melee;
    private double _ranged;
    private double _faction;
    private double _special;
    private double _health;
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
    private double _speedAtStart;

    /// <summary>
    /// Public and mutable, so callers may clear a flag directly to hide a field from ToString and
    /// from the Id check in Write without touching the stored value. A fresh instance has every
    /// flag false.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Assigning null still sets the id flag, yet Write and ToString both also require a non-null
    /// value, so a null Id is treated as absent in output.
    /// </summary>
    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        // The getter never looks at this flag; it only matters to Write, ToString and any caller
        // that inspects __isset.
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// As with every double property here, the setter marks the field present even for 0.0, so
    /// ToString can show a deliberate zero while omitting a never-assigned one.
    /// </summary>
    public double Melee
    {
      get
      {
        return _melee;
      }
      set
      {
        __isset.melee = true;
        this._melee = value;
      }
    }

    public double Ranged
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

    public double Faction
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

    public double Special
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

    public double Health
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

    public double SpeedAtStart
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
    /// Holds one flag per field, named after its lowercase wire name. A new field needs a flag
    /// here, a case in Read, a block in Write and a block in ToString, or it will not be carried or
    /// shown.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id;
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
    /// Leaves all values at their defaults and all flags false; callers populate the instance
    /// through the setters or through Read.
    /// </summary>
    public CombatStatsRatios() {
    }

    /// <summary>
    /// Fills this instance from the protocol, which must be positioned at a struct start. Fields
    /// absent from the input keep whatever they held before, so reusing an instance across reads
    /// can mix old and new values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Reads field by field until the Stop marker. Wire order does not matter, since each field
      // is matched by its numeric ID.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop ends the struct; without this check the loop would try to read past the struct's
        // end.
        if (field.Type == TType.Stop) { 
          break;
        }
        // The numeric IDs 1 to 18 are the wire contract shared with Write and any other writer;
        // renumbering a case breaks compatibility with data already encoded. If an ID repeats, the
        // later value overwrites the earlier one.
        switch (field.ID)
        {
          case 1:
            // A type mismatch is not an error. The value is consumed and skipped so the stream
            // stays aligned, and the property and its flag stay untouched.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // If field 2 arrives as I32 instead of Double, this branch is not taken, so Melee
            // keeps its old value and __isset.melee stays as it was.
            if (field.Type == TType.Double) {
              Melee = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Ranged = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Faction = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Special = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              Health = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              HealingRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              ShieldRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              MeleeDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              RangedDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              SpecialDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Double) {
              FactionDefenseRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Double) {
              ResistanceRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              CriticalHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Double) {
              FumbleHitRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Double) {
              SpeedRatio = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Double) {
              ModifierPOW = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Double) {
              SpeedAtStart = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including any nested struct or container, so the fields
          // after them still parse.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every field, including a skipped one, must be closed before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      // Consumes the struct end, leaving the caller's protocol positioned just after this struct.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Serializes fields in ID order. Only Id is conditional, so a receiving Read will flag every
    /// double field even if the sender never set it.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CombatStatsRatios");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Name, Type and ID are all reassigned before each
      // WriteFieldBegin, so nothing leaks from the previous field.
      TField field = new TField();
      // Both conditions are needed: a set-but-null Id cannot be written as a string, and an unset
      // Id is omitted. The reader then sees Id stay null with its flag false.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Written regardless of __isset.melee, so an unassigned Melee goes out as 0.0; the same
      // holds for every double below.
      field.Name = "melee";
      field.Type = TType.Double;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Melee);
      oprot.WriteFieldEnd();
      field.Name = "ranged";
      field.Type = TType.Double;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Ranged);
      oprot.WriteFieldEnd();
      field.Name = "faction";
      field.Type = TType.Double;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Faction);
      oprot.WriteFieldEnd();
      field.Name = "special";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Special);
      oprot.WriteFieldEnd();
      field.Name = "health";
      field.Type = TType.Double;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(Health);
      oprot.WriteFieldEnd();
      field.Name = "healingRatio";
      field.Type = TType.Double;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(HealingRatio);
      oprot.WriteFieldEnd();
      field.Name = "shieldRatio";
      field.Type = TType.Double;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ShieldRatio);
      oprot.WriteFieldEnd();
      field.Name = "meleeDefenseRatio";
      field.Type = TType.Double;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(MeleeDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "rangedDefenseRatio";
      field.Type = TType.Double;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(RangedDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "specialDefenseRatio";
      field.Type = TType.Double;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpecialDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "factionDefenseRatio";
      field.Type = TType.Double;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FactionDefenseRatio);
      oprot.WriteFieldEnd();
      field.Name = "resistanceRatio";
      field.Type = TType.Double;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ResistanceRatio);
      oprot.WriteFieldEnd();
      field.Name = "criticalHitRatio";
      field.Type = TType.Double;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(CriticalHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "fumbleHitRatio";
      field.Type = TType.Double;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(FumbleHitRatio);
      oprot.WriteFieldEnd();
      field.Name = "speedRatio";
      field.Type = TType.Double;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedRatio);
      oprot.WriteFieldEnd();
      field.Name = "modifierPOW";
      field.Type = TType.Double;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(ModifierPOW);
      oprot.WriteFieldEnd();
      field.Name = "speedAtStart";
      field.Type = TType.Double;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(SpeedAtStart);
      oprot.WriteFieldEnd();
      // The Stop marker ends Read's loop on the receiving side; without it the reader would
      // consume whatever follows as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists only flagged fields, in ID order. For example, with Melee = 1.5 and Health = 2 set,
    /// the result is "CombatStatsRatios(Melee: 1.5, Health: 2)". Doubles are appended with the
    /// current culture's formatting, so the decimal separator can differ between machines.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("CombatStatsRatios(");
      // Decides whether a separator is needed and becomes false after the first printed field, so
      // ", " appears only between entries. An instance with nothing flagged prints
      // "CombatStatsRatios()".
      bool __first = true;
      // Mirrors Write's condition, so a null Id is left out even if its flag is set.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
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
        __sb.Append(HealingRatio);
      }
      if (__isset.shieldRatio) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShieldRatio: ");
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
