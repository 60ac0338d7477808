/*
 * Turns a share of damage dealt or received into a follow-up effect on the given target: extra
 * damage, a heal or a defense change, picked by three flags in that priority. OnApplyDamage and
 * OnReceiveDamage both hand the raw damage to Reversal, which scales it by the first multiplier in
 * PercentageValueLvls. The description methods format a localized string with the percentage for
 * one level or with the change between two levels. The configuration is read from and written to a
 * Thrift TProtocol, and each property setter marks its flag in __isset, which ToString consults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
  /// <summary>
  /// Only the two damage hooks are overridden. Every other hook from SkillEffectTypeBase falls
  /// through to the empty DefaultBehavior, so the effect does nothing on those events.
  /// </summary>
  [System.Serializable] 
  public class SkillEffectTypeAttackReversal : Lorrorio.SabersEdge.Data.SkillEffectTypeBase, TAbstractBase, TBase, IComponent, ISkillEffectType
{
    private string _id;
    private string _descLocKey;
    /// <summary>
    /// Multipliers indexed by level. Reversal reads only index 0, while the description methods
    /// read the level they are given.
    /// </summary>
    private List<double> _percentageValueLvls;
    private bool _applyAsHealth;
    private bool _applyAsDefense;
    private bool _applyAsDamage;

    /// <summary>
    /// Set by the property setters, including when Read assigns a field. Write ignores these flags;
    /// ToString uses them to decide which fields to print.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool descLocKey;
      public bool percentageValueLvls;
      public bool applyAsHealth;
      public bool applyAsDefense;
      public bool applyAsDamage;
    }

    #region Skill methods

    /// <summary>
    /// Runs on damage dealt. Both hooks share Reversal, so they differ only in which event fires
    /// them and in what the caller passes as target.
    /// </summary>
    public override void OnApplyDamage(Lorrorio.SabersEdge.Skills.ApplyDamageInfos infos, CharacterComponent target)
    {
      Reversal(target, infos.Damage);
    }

    public override void OnReceiveDamage(Lorrorio.SabersEdge.Skills.ReceiveDamageInfos infos, CharacterComponent target)
    {
      Reversal(target, infos.Damage);
    }

    /// <summary>
    /// Scales the damage, then applies it through the first true flag among ApplyAsDamage,
    /// ApplyAsHealth and ApplyAsDefense. With all three false, the amount is computed and nothing
    /// else happens.
    /// </summary>
    private void Reversal(CharacterComponent target, int damage)
    {
      // Level 0 is always used here, whatever the skill level, and the cast truncates toward zero.
      // With damage 40 and a multiplier of 0.25, 40 × 0.25 = 10, so healthDamage is 10. The
      // damage branch then passes -10, as a hit does, while heal and defense pass 10.
      int healthDamage = (int)(damage*SkillHelper.GetValueForLevel(PercentageValueLvls, 0));

      // The branches are exclusive: if ApplyAsDamage and ApplyAsHealth are both true, only damage
      // is applied.
      if (ApplyAsDamage)
      {
        Lorrorio.SabersEdge.Skills.ActionInfos actionInfosOpponent = new Lorrorio.SabersEdge.Skills.ActionInfos();
        actionInfosOpponent.Amount = -healthDamage;
        target.ApplyAttackDamage(actionInfosOpponent);

        // The last argument is false only in this branch; the heal and defense branches pass true.
        SkillHelper.ShowTraitActionText(target, SkillName, false);
      }
      else if (ApplyAsHealth)
      {
        // A target that cannot be healed gets nothing. The method returns here without showing
        // text and without trying the defense branch, even when ApplyAsDefense is set.
        if (!target.BuffModifiers.CanBeHealed())
        {
          return;
        }

        Lorrorio.SabersEdge.Skills.ActionInfos actionInfosSelf = new Lorrorio.SabersEdge.Skills.ActionInfos();
        actionInfosSelf.Amount = healthDamage;
        // The text type is what separates this branch from the defense one, which sends the same
        // positive amount with TextType.Defense to OnDefenseChanged.
        actionInfosSelf.TextType = HealthTextComponent.TextType.Healing;
        target.ApplyHeal(actionInfosSelf);

        SkillHelper.ShowTraitActionText(target, SkillName, true);
      }
      else if (ApplyAsDefense) 
      {
        Lorrorio.SabersEdge.Skills.ActionInfos actionInfosSelf = new Lorrorio.SabersEdge.Skills.ActionInfos();
        actionInfosSelf.Amount = healthDamage;
        actionInfosSelf.TextType = HealthTextComponent.TextType.Defense;
        // Defense is not gated by CanBeHealed or by any other check on the target.
        target.OnDefenseChanged(actionInfosSelf);

        SkillHelper.ShowTraitActionText(target, SkillName, true);
      }
    }
    #endregion

    /// <summary>
    /// Fills {0} with the value SkillHelper.GetAbsPercValueForLevel gives for the given level, and
    /// fills {1} with the targeting text. A null DescLocKey gives an empty string instead of a
    /// lookup.
    /// </summary>
    public override string GetDescription(string localizedTargeting, int level)
    {
      if (DescLocKey == null) {
        return string.Empty;
      }
      
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), SkillHelper.GetAbsPercValueForLevel(PercentageValueLvls, level), localizedTargeting);
    }

    public override string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel)
    {
      if (DescLocKey == null) {
        return string.Empty;
      }
      
      // Like GetDescription, the percentage fills {0} and targeting fills {1}; here the percentage
      // is the change between the two levels.
      return string.Format(Lorrorio.Localization.Localization.GetString(DescLocKey), SkillHelper.GetAbsPercValueDiff(PercentageValueLvls, fromLevel, toLevel), localizedTargeting);
    }

    /// <summary>
    /// Every setter below sets its __isset flag before storing, so assigning null or false still
    /// counts as set; the getters just return the field.
    /// </summary>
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

    public string DescLocKey
    {
      get
      {
        return _descLocKey;
      }
      set
      {
        __isset.descLocKey = true;
        this._descLocKey = value;
      }
    }

    public List<double> PercentageValueLvls
    {
      get
      {
        return _percentageValueLvls;
      }
      set
      {
        __isset.percentageValueLvls = true;
        this._percentageValueLvls = value;
      }
    }

    public bool ApplyAsHealth
    {
      get
      {
        return _applyAsHealth;
      }
      set
      {
        __isset.applyAsHealth = true;
        this._applyAsHealth = value;
      }
    }

    public bool ApplyAsDefense
    {
      get
      {
        return _applyAsDefense;
      }
      set
      {
        __isset.applyAsDefense = true;
        this._applyAsDefense = value;
      }
    }

    public bool ApplyAsDamage
    {
      get
      {
        return _applyAsDamage;
      }
      set
      {
        __isset.applyAsDamage = true;
        this._applyAsDamage = value;
      }
    }

    /// <summary>
    /// Reads fields until the Stop marker, matching each one by ID and by expected wire type. A
    /// known ID with the wrong type, or an unknown ID, is skipped so the rest still decodes. Fields
    /// that never arrive keep their current values and flags.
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
            if (field.Type == TType.String) {
              DescLocKey = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 3 appears twice only the last
                // list survives.
                PercentageValueLvls = new List<double>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  double _elem13 = 0;
                  _elem13 = iprot.ReadDouble();
                  PercentageValueLvls.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              ApplyAsHealth = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              ApplyAsDefense = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              ApplyAsDamage = iprot.ReadBool();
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
    /// Id, DescLocKey and the list are written only when non-null. The three flags are always
    /// written, as false when never set. One TField object is reused, with its name, type and ID
    /// overwritten before each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SkillEffectTypeAttackReversal");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (DescLocKey != null) {
        field.Name = "descLocKey";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DescLocKey);
        oprot.WriteFieldEnd();
      }
      if (PercentageValueLvls != null) {
        field.Name = "percentageValueLvls";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, PercentageValueLvls.Count));
          foreach (double _iter14 in PercentageValueLvls)
          {
            oprot.WriteDouble(_iter14);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "applyAsHealth";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsHealth);
      oprot.WriteFieldEnd();
      field.Name = "applyAsDefense";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsDefense);
      oprot.WriteFieldEnd();
      field.Name = "applyAsDamage";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ApplyAsDamage);
      oprot.WriteFieldEnd();
      // The Stop field ends the struct; the loop in Read breaks on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reference fields print only when they are both set and non-null; the flags print whenever
    /// their isset entry is true. Fields are comma-separated, and __first suppresses the leading
    /// comma.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SkillEffectTypeAttackReversal(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (DescLocKey != null && __isset.descLocKey) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DescLocKey: ");
        __sb.Append(DescLocKey);
      }
      if (PercentageValueLvls != null && __isset.percentageValueLvls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PercentageValueLvls: ");
        // Appends the List object itself, so the text is the list's ToString result rather than
        // its elements.
        __sb.Append(PercentageValueLvls);
      }
      if (__isset.applyAsHealth) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsHealth: ");
        __sb.Append(ApplyAsHealth);
      }
      if (__isset.applyAsDefense) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsDefense: ");
        __sb.Append(ApplyAsDefense);
      }
      if (__isset.applyAsDamage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ApplyAsDamage: ");
        __sb.Append(ApplyAsDamage);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// Explicit interface property forwarding to the base SkillName, so access through
    /// ISkillEffectType and access through the class share one value.
    /// </summary>
    string ISkillEffectType.SkillName
    {
      get
      {
        return SkillName;
      }
      set
      {
        SkillName = value;
      }
    }

  }

}
