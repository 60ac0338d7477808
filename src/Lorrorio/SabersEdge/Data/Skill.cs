/*
 * Defines a combat skill read over Thrift, with its id, level requirements, localization id and
 * list of effects, and runs those effects during a fight. Each game moment, from skill use, game
 * start and turn start to attacks, damage, defence and healing, enters through one of the public
 * On methods, which passes its trigger, ability type, focus flag, opponent and per-target outcomes
 * to FireEffects. FireEffects stops early when the skill is locked for the owner's level, then
 * picks the effects for that trigger, gathers their targets through SkillHelper, tests conditions
 * and runs the effect hooks and buffs. Localization is looked up lazily through PartialHelper and
 * feeds GetName, which effects receive as their skill name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Skills;

namespace Lorrorio.SabersEdge.Data
{
  [Serializable]
  public partial class Skill : TAbstractBase, TBase, IComponent
  {
    private LocalizationInfo _localization;

    public LocalizationInfo Localization
    {
      // Cached after the first non-null lookup; a null result leaves the field null, so the lookup
      // runs again on the next read and GetName keeps falling back to Id.
      get { return _localization ?? (_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId)); }
    }

    /// <summary>
    /// The localized name, or the id for a skill without localization.
    /// </summary>
    public string GetName()
    {
      return Localization == null ? Id : Lorrorio.Localization.Localization.GetString(Localization.Name);
    }

    public bool HasFocusSkill()
    {
      // False when the skill has no effect list, so a skill read without field 4 never counts as
      // having a focus effect.
      return SkillEffects != null && SkillEffects.Any(e => e.ActivationType == SkillEffectActivationType.OnlyOnFocus);
    }

    /// <summary>
    /// The first level requirement is the character level that unlocks the skill's effects; a
    /// skill without requirements is always unlocked.
    /// </summary>
    public bool IsUnlocked(int characterLevel)
    {
      List<int> requirements = SkillLevelsInfo == null ? null : SkillLevelsInfo.CharacterLevelRequirements;
      // Only the first entry matters. Example: requirements [5, 10] give false at level 4 and true
      // at level 5 and above; a missing SkillLevelsInfo, a null list or an empty list all give
      // true.
      return requirements == null || requirements.Count == 0 || characterLevel >= requirements[0];
    }

    /// <summary>
    /// Focus effects come with the skill: they are available from the level that unlocks it.
    /// </summary>
    public bool IsFocusUnlocked(int characterLevel)
    {
      return IsUnlocked(characterLevel);
    }

    /// <summary>
    /// Runs the action of a linked tile: its damage, healing or defence on the tile's targets,
    /// then the skill's OnSkill effects, then tells the buffs that the ability was used.
    /// </summary>
    public void OnExecuteSkill(SkillInfos infos)
    {
      CharacterComponent character = infos.Character;
      if (character == null)
      {
        // Without a character nothing happens, not even the buff notification at the end.
        return;
      }

      // Filled before the effects fire so that OnSkill conditions can see, per target, whether the
      // action was critical or fumbled; a target returned twice by GetTargets keeps only its last
      // outcome.
      Dictionary<CharacterComponent, ConditionInfos> outcomes = new Dictionary<CharacterComponent, ConditionInfos>();
      TileType tileType = SkillHelper.GetTileType(character.Character, this, infos.AbilityType);
      // With no tile type the action is skipped, but the effects and the buff notification still
      // run, with an empty outcome map.
      if (tileType != null)
      {
        foreach (CharacterComponent target in SkillHelper.GetTargets(infos.StageManager, character, tileType.TargetingType, null))
        {
          outcomes[target] = SkillHelper.ApplyAction(infos, tileType, target, this);
        }
      }

      // Passes infos.Level, so buffs from skill use are applied at the executing level; the other
      // triggers pass 0.
      FireEffects(SkillTrigger.OnSkill, infos, infos.Level, infos.IsFocus, infos.AbilityType, null, outcomes,
        (effect, target) => effect.OnSkill(infos, target));

      // Runs even when FireEffects returned early because the skill is locked or has no effects.
      character.BuffHandler.OnAbility(infos.AbilityType);
    }

    public void OnGameStart(GameStartInfos infos)
    {
      // Level 0, no focus, no ability type, no opponent and no outcomes, so conditions see a fresh
      // ConditionInfos for each target.
      FireEffects(SkillTrigger.OnGameStart, infos, 0, false, AbilityType.None, null, null,
        (effect, target) => effect.OnGameStart(infos, target));
    }

    public void OnTurnStart(TurnStartInfos infos)
    {
      FireEffects(SkillTrigger.OnTurnStart, infos, 0, false, AbilityType.None, null, null,
        (effect, target) => effect.OnTurnStart(infos, target));
    }

    /// <summary>
    /// The owner hit opponent; the outcome carries how the hit went.
    /// </summary>
    public void OnAttack(AttackInfos infos, CharacterComponent opponent, ConditionInfos outcome)
    {
      // The outcome map holds only the opponent, so any other target the effect reaches gets a
      // fresh ConditionInfos instead of this hit's critical and fumble flags.
      FireEffects(SkillTrigger.OnAttack, infos, 0, infos.IsFocus, infos.AbilityType, opponent, Outcomes(opponent, outcome),
        (effect, target) => effect.OnAttack(infos, target));
    }

    public void OnApplyDamage(ApplyDamageInfos infos, CharacterComponent opponent, ConditionInfos outcome)
    {
      // Focus comes from the outcome rather than from infos, and counts as false when there is no
      // outcome.
      FireEffects(SkillTrigger.OnApplyDamage, infos, 0, outcome != null && outcome.IsFocus, infos.AbilityType, opponent, Outcomes(opponent, outcome),
        (effect, target) => effect.OnApplyDamage(infos, target));
    }

    public void OnDefend(DefendInfos infos)
    {
      // The attacker stands in as opponent for targeting; no outcome map is passed, so critical
      // and fumble conditions see a fresh ConditionInfos.
      FireEffects(SkillTrigger.OnDefend, infos, 0, false, infos.AbilityType, infos.Attacker, null,
        (effect, target) => effect.OnDefend(infos, target));
    }

    public void OnWillReceiveDamage(WillReceiveDamageInfos infos)
    {
      FireEffects(SkillTrigger.OnWillReceiveDamage, infos, 0, false, infos.AbilityType, infos.Attacker, null,
        (effect, target) => effect.OnWillReceiveDamage(infos, target));
    }

    public void OnReceiveDamage(ReceiveDamageInfos infos)
    {
      FireEffects(SkillTrigger.OnReceiveDamage, infos, 0, false, infos.AbilityType, infos.Attacker, null,
        (effect, target) => effect.OnReceiveDamage(infos, target));
    }

    public void OnHeal(HealInfos infos)
    {
      // Always treated as a Special ability, with the healer as opponent for targeting.
      FireEffects(SkillTrigger.OnHeal, infos, 0, false, AbilityType.Special, infos.Healer, null,
        (effect, target) => effect.OnHeal(infos, target));
    }

    private static Dictionary<CharacterComponent, ConditionInfos> Outcomes(CharacterComponent opponent, ConditionInfos outcome)
    {
      Dictionary<CharacterComponent, ConditionInfos> outcomes = new Dictionary<CharacterComponent, ConditionInfos>();
      // Returns an empty map, never null, when either argument is missing; FireEffects then builds
      // a fresh ConditionInfos for every target.
      if (opponent != null && outcome != null)
      {
        outcomes[opponent] = outcome;
      }
      return outcomes;
    }

    /// <summary>
    /// Every effect of the trigger that is active for a focus or normal action reaches each of its
    /// targets that passes all its conditions: its effect types run and its buffs are applied at
    /// the given level. The owner's own skills only fire once the owner's level unlocks them. The
    /// outcomes give, per target, how the action went for the conditions.
    /// </summary>
    private void FireEffects(SkillTrigger trigger, BaseSkillInfos infos, int level, bool isFocus, AbilityType abilityType,
      CharacterComponent opponent, Dictionary<CharacterComponent, ConditionInfos> outcomes, Action<ISkillEffectType, CharacterComponent> hook)
    {
      CharacterComponent owner = infos.Character;
      // The level check uses the owner from infos, not any target, so a skill held by a character
      // below its first requirement stays silent for every trigger.
      if (SkillEffects == null || owner == null || !IsUnlocked(owner.Character.Level))
      {
        return;
      }

      // Tells ApplyBuff whether the buff comes from one of the owner's trait skills; Contains
      // relies on the list's equality check for Skill.
      bool isTrait = owner.Character.TraitSkills.Contains(this);
      // Effects run in list order, each finishing all its targets first, so buffs from earlier
      // effects are applied before later effects run their hooks.
      foreach (SkillEffect skillEffect in SkillEffects.Where(e => e.Trigger == trigger && e.IsActive(isFocus)))
      {
        foreach (CharacterComponent target in SkillHelper.GetTargets(infos.StageManager, owner, skillEffect.TargetingType, opponent))
        {
          ConditionInfos outcome;
          // Targets the action did not reach, or any call without an outcome map, get a fresh
          // ConditionInfos, so their critical and fumble flags are its defaults.
          if (outcomes == null || !outcomes.TryGetValue(target, out outcome))
          {
            outcome = new ConditionInfos();
          }

          ConditionInfos conditionInfos = new ConditionInfos
          {
            Character = owner,
            Target = target,
            AbilityType = abilityType,
            IsFocus = isFocus,
            IsCritical = outcome.IsCritical,
            IsFumbled = outcome.IsFumbled
          };
          // An effect with an empty condition list passes, since All is true for no elements; one
          // failing condition skips both the effect types and the buffs for this target only.
          if (!skillEffect.Conditions.All(condition => condition.Test(conditionInfos)))
          {
            continue;
          }

          foreach (ISkillEffectType effectType in skillEffect.EffectTypes)
          {
            // Set just before each hook call, so the hook always reads this skill's name.
            effectType.SkillName = GetName();
            hook(effectType, target);
          }

          foreach (BuffData buffData in skillEffect.Buffs)
          {
            // Buffs follow the effect types, on the same target and at the level passed in.
            SkillHelper.ApplyBuff(owner, target, buffData, level, isTrait);
          }
        }
      }
    }

    private string _id;
    private SkillLevelsInfo _skillLevelsInfo;
    private string _localizationId;
    private List<SkillEffect> _skillEffects;

    /// <summary>
    /// Raised by the setters; Write and ToString skip a field unless it is both flagged and
    /// non-null.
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

    public SkillLevelsInfo SkillLevelsInfo
    {
      get
      {
        return _skillLevelsInfo;
      }
      set
      {
        __isset.skillLevelsInfo = true;
        this._skillLevelsInfo = value;
      }
    }

    public string LocalizationId
    {
      get
      {
        return _localizationId;
      }
      set
      {
        __isset.localizationId = true;
        this._localizationId = value;
      }
    }

    public List<SkillEffect> SkillEffects
    {
      get
      {
        return _skillEffects;
      }
      set
      {
        __isset.skillEffects = true;
        this._skillEffects = value;
      }
    }


    [Serializable]
    public struct Isset {
      public bool id;
      public bool skillLevelsInfo;
      public bool localizationId;
      public bool skillEffects;
    }

    public Skill() {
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
            if (field.Type == TType.Struct) {
              SkillLevelsInfo = new SkillLevelsInfo();
              SkillLevelsInfo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LocalizationId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // Each entry is a new SkillEffect that reads its own bytes in order; the new list
                // replaces any earlier one.
                SkillEffects = new List<SkillEffect>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  SkillEffect _elem3;
                  _elem3 = new SkillEffect();
                  _elem3.Read(iprot);
                  SkillEffects.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids, like mismatched types above, are skipped, leaving that property and its
          // flag as they were.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Skill");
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
      if (SkillLevelsInfo != null && __isset.skillLevelsInfo) {
        field.Name = "skillLevelsInfo";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SkillLevelsInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LocalizationId != null && __isset.localizationId) {
        field.Name = "localizationId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LocalizationId);
        oprot.WriteFieldEnd();
      }
      if (SkillEffects != null && __isset.skillEffects) {
        field.Name = "skillEffects";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SkillEffects.Count));
          foreach (SkillEffect _iter4 in SkillEffects)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Skill(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (SkillLevelsInfo != null && __isset.skillLevelsInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillLevelsInfo: ");
        __sb.Append(SkillLevelsInfo);
      }
      if (LocalizationId != null && __isset.localizationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationId: ");
        __sb.Append(LocalizationId);
      }
      if (SkillEffects != null && __isset.skillEffects) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillEffects: ");
        __sb.Append(SkillEffects);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
