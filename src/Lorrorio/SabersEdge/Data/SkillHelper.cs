namespace Lorrorio.SabersEdge.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using GalaSoft.MvvmLight.Messaging;
    using Lorrorio.SabersEdge.Events;
    using Lorrorio.SabersEdge.Skills;
    using UnityEngine;

    /// <summary>
    /// What the skills share: their per-level values and texts, whom they reach, and how an action
    /// turns the fighters' stats and gear into damage, healing and defence.
    /// </summary>
    public static class SkillHelper
    {
        #region Levels

        /// <summary>
        /// Levels count from 0; a level past the end of the list takes the last value. An empty
        /// list gives the default value.
        /// </summary>
        public static T GetValueForLevel<T>(this List<T> values, int level)
        {
            if (values == null || values.Count == 0)
            {
                return default(T);
            }

            return values[Mathf.Clamp(level, 0, values.Count - 1)];
        }

        /// <summary>
        /// A ratio as a percentage: 0.25 gives 25.
        /// </summary>
        public static float GetPercValueForLevel(List<double> values, int level)
        {
            return ToPercentage(GetValueForLevel(values, level));
        }

        public static float GetAbsPercValueForLevel(List<double> values, int level)
        {
            return Mathf.Abs(GetPercValueForLevel(values, level));
        }

        public static float GetAbsPercValueDiff(List<double> values, int fromLevel, int toLevel)
        {
            return Mathf.Abs(GetPercValueForLevel(values, toLevel) - GetPercValueForLevel(values, fromLevel));
        }

        public static float GetAbsValueDiff(List<double> values, int fromLevel, int toLevel)
        {
            return Mathf.Abs((float)(GetValueForLevel(values, toLevel) - GetValueForLevel(values, fromLevel)));
        }

        private static float ToPercentage(double ratio)
        {
            return (float)Math.Round(ratio * 100, 2);
        }

        #endregion

        #region Texts

        /// <summary>
        /// Names a trait over the character: as the player's when positive, else as the enemy's.
        /// </summary>
        public static void ShowTraitActionText(CharacterComponent character, string traitName, bool isPositive)
        {
            ActionInfos actionInfos = new ActionInfos();
            if (isPositive)
            {
                actionInfos.TraitNamePlayer = traitName;
            }
            else
            {
                actionInfos.TraitNameEnemy = traitName;
            }
            character.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
        }

        /// <summary>
        /// The skill's name, then one line per effect that a focus (or a normal) use fires: each
        /// effect type's text for the level with its targets, its conditions, and the buffs it
        /// applies. A locked skill ends with the level that unlocks it (unlockLevel, -1 for none).
        /// </summary>
        public static string GetSkillFormatted(Skill skill, int level, bool isFocus, int unlockLevel)
        {
            StringBuilder text = new StringBuilder(skill.GetName());

            if (skill.SkillEffects != null)
            {
                foreach (SkillEffect skillEffect in skill.SkillEffects.Where(e => e.IsActive(isFocus)))
                {
                    string targeting = Lorrorio.Localization.Localization.GetString("UI_Targeting_" + skillEffect.TargetingType);
                    string conditions = string.Join(", ", skillEffect.Conditions.Select(c => c.GetDescription()).Where(d => !string.IsNullOrEmpty(d)).ToArray());

                    foreach (ISkillEffectType effectType in skillEffect.EffectTypes)
                    {
                        AppendLine(text, effectType.GetDescription(targeting, level), conditions);
                    }

                    foreach (BuffData buffData in skillEffect.Buffs)
                    {
                        AppendLine(text, buffData.BuffInfo == null ? null : buffData.BuffInfo.GetName(), conditions);
                        foreach (BuffEffectBase buffEffect in buffData.BuffEffectDatas)
                        {
                            AppendLine(text, buffEffect.GetDescription(level), null);
                        }
                    }
                }
            }

            if (unlockLevel >= 0)
            {
                AppendLine(text, string.Format(Lorrorio.Localization.Localization.GetString("UI_Skill_Unlock_Level"), unlockLevel), null);
            }

            return text.ToString();
        }

        private static void AppendLine(StringBuilder text, string line, string conditions)
        {
            if (string.IsNullOrEmpty(line))
            {
                return;
            }

            text.Append("\n");
            text.Append(line);
            if (!string.IsNullOrEmpty(conditions))
            {
                text.Append(" (");
                text.Append(conditions);
                text.Append(")");
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Shatters the tile of a slot of the character's grid and puts a tile of the given type in
        /// its place; the face then checks again which of its tiles have a target.
        /// </summary>
        public static IEnumerator ConsumeAndReplaceAnimated(CharacterComponent character, SlotComponent slot, TileType tileType)
        {
            GridFaceComponent face = slot.Face ?? character.GridFace;
            yield return face.ReplaceTileAnimated(slot, tileType);
            face.DisableInvalidSlots();
        }

        #endregion

        #region Targets

        /// <summary>
        /// The tile that carries the skill for the ability: the character's own, else any tile of
        /// the data; failing that, the character's first tile of that ability.
        /// </summary>
        public static TileType GetTileType(Character character, Skill skill, AbilityType abilityType)
        {
            List<TileType> ownTypes = character.OffensiveSkills == null || character.OffensiveSkills.TileDistribution == null
                ? new List<TileType>()
                : character.OffensiveSkills.TileDistribution
                    .Select(weight => weight.Type)
                    .Where(type => type != null && type.AbilityType == abilityType)
                    .ToList();

            TileType tileType = ownTypes.FirstOrDefault(type => type.SkillId == skill.Id);
            if (tileType == null && DataManager.Instance.TileTypeDatabase != null)
            {
                tileType = DataManager.Instance.TileTypeDatabase.GetTileTypesByAbility(abilityType).FirstOrDefault(type => type.SkillId == skill.Id);
            }
            return tileType ?? ownTypes.FirstOrDefault();
        }

        /// <summary>
        /// The living fighters the targeting reaches from the character. The opponent, when given,
        /// is the targeted enemy (the one hit, or the one hitting); None reaches the opponent, or
        /// the character itself.
        /// </summary>
        public static List<CharacterComponent> GetTargets(StageManager stageManager, CharacterComponent character, TargetingType targetingType, CharacterComponent opponent)
        {
            if (targetingType == TargetingType.None)
            {
                return new List<CharacterComponent> { opponent ?? character };
            }

            if (stageManager == null || stageManager.CommandManager == null || character.Cell == null)
            {
                return targetingType == TargetingType.Self ? new List<CharacterComponent> { character } : new List<CharacterComponent>();
            }

            return stageManager.CommandManager.TargetController.GetTargetCellList(character.Cell, targetingType, opponent)
                .Select(cell => cell.Content as CharacterComponent)
                .Where(target => target != null)
                .ToList();
        }

        #endregion

        #region Actions

        /// <summary>
        /// The stat as the fight uses it, against an opponent of the given profile: the character's
        /// stats plus the flat buff bonuses, times the percentage buff bonuses. Powers also take the
        /// power modifier of the stats, and melee and ranged power that of the equipped weapon.
        /// </summary>
        public static double GetFightStat(CharacterComponent character, StatsType statsType, CharacterProfileInfo opponentProfile)
        {
            CombatStats stats = character.Character.GetCombatStats();
            CombatStats flat = character.BuffModifiers.GetCombatStatsBonus(opponentProfile);
            CombatStatsRatios percentage = character.BuffModifiers.GetCombatStatsMultiplierBonus(opponentProfile);

            double value = (GetValue(stats, statsType) + GetValue(flat, statsType)) * (1 + GetValue(percentage, statsType));

            switch (statsType)
            {
                case StatsType.AttackMelee:
                    value *= character.Character.GearSetController.GetPowerModifier(GearType.Melee);
                    break;
                case StatsType.AttackRanged:
                    value *= character.Character.GearSetController.GetPowerModifier(GearType.Range);
                    break;
            }

            if (statsType == StatsType.AttackMelee || statsType == StatsType.AttackRanged || statsType == StatsType.Faction || statsType == StatsType.Special)
            {
                double powerModifier = (stats.ModifierPOW + flat.ModifierPOW) * (1 + percentage.ModifierPOW);
                value *= 1 + powerModifier;
            }

            return value;
        }

        /// <summary>
        /// The tile's action on one target, by its application: damage reaches enemies, healing
        /// reaches allies, and a tile that applies neither gives its allied targets defence. The
        /// result tells the skill's conditions how it went.
        /// </summary>
        public static ConditionInfos ApplyAction(SkillInfos infos, TileType tileType, CharacterComponent target, Skill skill)
        {
            CharacterComponent actor = infos.Character;
            ConditionInfos outcome = new ConditionInfos
            {
                Character = actor,
                Target = target,
                AbilityType = infos.AbilityType,
                IsFocus = infos.IsFocus
            };

            if (target.IsDefeated())
            {
                return outcome;
            }

            bool targetIsEnemy = target.IsAIPlayer != actor.IsAIPlayer;
            switch (tileType.ApplicationType)
            {
                case ApplicationType.Damage:
                    if (targetIsEnemy)
                    {
                        ApplyDamage(infos, target, skill, outcome);
                    }
                    break;
                case ApplicationType.Healing:
                    if (!targetIsEnemy)
                    {
                        ApplyHeal(infos, target);
                    }
                    break;
                default:
                    if (!targetIsEnemy)
                    {
                        ApplyDefence(infos, target);
                    }
                    break;
            }

            return outcome;
        }

        /// <summary>
        /// The power of the action with the given stat: a link of the minimum group size gives the
        /// stat itself, each more tile adds its share, and a combo adds its bonus.
        /// </summary>
        private static double GetActionPower(SkillInfos infos, StatsType statsType, CharacterComponent target)
        {
            double power = GetFightStat(infos.Character, statsType, target.Character.Profile);
            power *= (double)infos.Force / GameplayConfig.MIN_GROUP_SIZE;
            if (infos.IsCombo)
            {
                power *= 1 + infos.ComboBonus;
            }
            return power;
        }

        /// <summary>
        /// Damage: the action's power, times the critical or fumble modifier when the hit rolls one
        /// and the party size for a faction attack, less the share the target's defence ratio
        /// against that ability stops. The target's traits may change it before it lands; it takes
        /// defence first, then health. Both sides' skills then react.
        /// </summary>
        private static void ApplyDamage(SkillInfos infos, CharacterComponent target, Skill skill, ConditionInfos outcome)
        {
            CharacterComponent attacker = infos.Character;
            CharacterProfileInfo attackerProfile = attacker.Character.Profile;
            CommandConfiguration configuration = DataManager.Instance.GameConfiguration.CommandConfiguration;

            double damage = GetActionPower(infos, GetPowerStat(infos.AbilityType), target);

            ActionInfos actionInfos = new ActionInfos();
            if (UnityEngine.Random.value < GetFightStat(attacker, StatsType.CriticalHitRatio, target.Character.Profile))
            {
                actionInfos.IsCritical = true;
                damage *= configuration.CriticalHitModifier;
            }
            else if (UnityEngine.Random.value < GetFightStat(attacker, StatsType.FumbleHitRatio, target.Character.Profile))
            {
                actionInfos.IsFumbled = true;
                damage *= configuration.FumbleHitModifier;
            }

            if (infos.AbilityType == AbilityType.Faction && infos.SameFactionQuantity > 1)
            {
                actionInfos.IsFactionParty = true;
                actionInfos.FactionPartyDamageModifier = infos.SameFactionQuantity;
                actionInfos.Faction = attackerProfile == null ? null : attackerProfile.Faction;
                damage *= infos.SameFactionQuantity;
            }

            double defenseRatio = Mathf.Clamp01((float)GetFightStat(target, GetDefenseStat(infos.AbilityType), attackerProfile));
            damage *= 1 - defenseRatio;

            outcome.IsCritical = actionInfos.IsCritical;
            outcome.IsFumbled = actionInfos.IsFumbled;

            WillReceiveDamageInfos willReceiveDamageInfos = new WillReceiveDamageInfos
            {
                Character = target,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                Attacker = attacker,
                Damage = Math.Max(1, (int)Math.Round(damage))
            };
            foreach (Skill trait in target.Character.TraitSkills)
            {
                trait.OnWillReceiveDamage(willReceiveDamageInfos);
            }
            int dealt = Math.Max(0, willReceiveDamageInfos.Damage);

            actionInfos.Amount = -dealt;
            actionInfos.TextType = HealthTextComponent.TextType.Damage;
            target.ApplyAttackDamage(actionInfos);
            target.BuffHandler.OnCharacterDamaged();
            Messenger.Default.Send(new OnCharacterDamagedEvent());

            AttackInfos attackInfos = new AttackInfos
            {
                Character = attacker,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                IsCritical = outcome.IsCritical,
                IsFumbled = outcome.IsFumbled,
                IsFocus = infos.IsFocus
            };
            ApplyDamageInfos applyDamageInfos = new ApplyDamageInfos
            {
                Character = attacker,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                Damage = dealt
            };
            foreach (Skill attackerSkill in new[] { skill }.Concat(attacker.Character.TraitSkills.Where(t => t != skill)))
            {
                attackerSkill.OnAttack(attackInfos, target, outcome);
                attackerSkill.OnApplyDamage(applyDamageInfos, target, outcome);
            }

            DefendInfos defendInfos = new DefendInfos
            {
                Character = target,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                Attacker = attacker,
                IsCritical = outcome.IsCritical,
                IsFumbled = outcome.IsFumbled
            };
            ReceiveDamageInfos receiveDamageInfos = new ReceiveDamageInfos
            {
                Character = target,
                StageManager = infos.StageManager,
                AbilityType = infos.AbilityType,
                Attacker = attacker,
                Damage = dealt
            };
            foreach (Skill trait in target.Character.TraitSkills)
            {
                trait.OnDefend(defendInfos);
                trait.OnReceiveDamage(receiveDamageInfos);
            }
        }

        /// <summary>
        /// Healing: the action's special power, more with the target's healing ratio.
        /// </summary>
        private static void ApplyHeal(SkillInfos infos, CharacterComponent target)
        {
            if (!target.BuffModifiers.CanBeHealed())
            {
                return;
            }

            double amount = GetActionPower(infos, StatsType.Special, target);
            amount *= 1 + GetFightStat(target, StatsType.HealingRatio, infos.Character.Character.Profile);

            ActionInfos actionInfos = new ActionInfos
            {
                Amount = Math.Max(1, (int)Math.Round(amount)),
                TextType = HealthTextComponent.TextType.Healing
            };
            target.ApplyHeal(actionInfos);
            target.BuffHandler.OnCharacterHealed();

            HealInfos healInfos = new HealInfos
            {
                Character = target,
                StageManager = infos.StageManager,
                Healer = infos.Character,
                Amount = actionInfos.Amount
            };
            foreach (Skill trait in target.Character.TraitSkills)
            {
                trait.OnHeal(healInfos);
            }
        }

        /// <summary>
        /// Defence: the action's special power, more with the target's shield ratio.
        /// </summary>
        private static void ApplyDefence(SkillInfos infos, CharacterComponent target)
        {
            double amount = GetActionPower(infos, StatsType.Special, target);
            amount *= 1 + GetFightStat(target, StatsType.ShieldRatio, infos.Character.Character.Profile);

            ActionInfos actionInfos = new ActionInfos
            {
                Amount = Math.Max(1, (int)Math.Round(amount)),
                TextType = HealthTextComponent.TextType.Defense
            };
            target.OnDefenseChanged(actionInfos);
            target.OnDefend(false, target.IsDefeated());
            Messenger.Default.Send(new OnCharacterDefenseEvent());
        }

        /// <summary>
        /// Applies the buff at the level to the target, as a trait buff when a trait gives it. A
        /// harmful buff on an enemy may be resisted, with the target's resistance as the chance.
        /// </summary>
        public static void ApplyBuff(CharacterComponent owner, CharacterComponent target, BuffData buffData, int level, bool isTrait)
        {
            if (target.IsDefeated())
            {
                return;
            }

            Buff buff = new Buff(buffData);
            buff.Init(target, level);

            if (isTrait)
            {
                target.BuffHandler.ApplyTrait(target, buff);
                return;
            }

            if (buff.BuffConnotation == BuffConnotation.Negative && target.IsAIPlayer != owner.IsAIPlayer
                && UnityEngine.Random.value < GetFightStat(target, StatsType.ResistanceRatio, owner.Character.Profile))
            {
                ActionInfos actionInfos = new ActionInfos
                {
                    IsResisted = true,
                    ResistedBuffName = buff.BuffInfo == null ? string.Empty : buff.BuffInfo.GetName()
                };
                target.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
                return;
            }

            target.BuffHandler.ApplyBuff(target, buff);
        }

        private static StatsType GetPowerStat(AbilityType abilityType)
        {
            switch (abilityType)
            {
                case AbilityType.AttackMelee: return StatsType.AttackMelee;
                case AbilityType.AttackRanged: return StatsType.AttackRanged;
                case AbilityType.Faction: return StatsType.Faction;
                default: return StatsType.Special;
            }
        }

        private static StatsType GetDefenseStat(AbilityType abilityType)
        {
            switch (abilityType)
            {
                case AbilityType.AttackMelee: return StatsType.MeleeDefenseRatio;
                case AbilityType.AttackRanged: return StatsType.RangedDefenseRatio;
                case AbilityType.Faction: return StatsType.FactionDefenseRatio;
                default: return StatsType.SpecialDefenseRatio;
            }
        }

        private static double GetValue(CombatStats stats, StatsType statsType)
        {
            switch (statsType)
            {
                case StatsType.AttackMelee: return stats.Melee;
                case StatsType.AttackRanged: return stats.Ranged;
                case StatsType.Faction: return stats.Faction;
                case StatsType.Special: return stats.Special;
                case StatsType.Health: return stats.Health;
                case StatsType.HealingRatio: return stats.HealingRatio;
                case StatsType.ShieldRatio: return stats.ShieldRatio;
                case StatsType.MeleeDefenseRatio: return stats.MeleeDefenseRatio;
                case StatsType.RangedDefenseRatio: return stats.RangedDefenseRatio;
                case StatsType.SpecialDefenseRatio: return stats.SpecialDefenseRatio;
                case StatsType.FactionDefenseRatio: return stats.FactionDefenseRatio;
                case StatsType.ResistanceRatio: return stats.ResistanceRatio;
                case StatsType.CriticalHitRatio: return stats.CriticalHitRatio;
                case StatsType.FumbleHitRatio: return stats.FumbleHitRatio;
                case StatsType.SpeedRatio: return stats.SpeedRatio;
                case StatsType.ModifierPow: return stats.ModifierPOW;
                case StatsType.SpeedAtStart: return stats.SpeedAtStart;
                default: return 0;
            }
        }

        private static double GetValue(CombatStatsRatios ratios, StatsType statsType)
        {
            switch (statsType)
            {
                case StatsType.AttackMelee: return ratios.Melee;
                case StatsType.AttackRanged: return ratios.Ranged;
                case StatsType.Faction: return ratios.Faction;
                case StatsType.Special: return ratios.Special;
                case StatsType.Health: return ratios.Health;
                case StatsType.HealingRatio: return ratios.HealingRatio;
                case StatsType.ShieldRatio: return ratios.ShieldRatio;
                case StatsType.MeleeDefenseRatio: return ratios.MeleeDefenseRatio;
                case StatsType.RangedDefenseRatio: return ratios.RangedDefenseRatio;
                case StatsType.SpecialDefenseRatio: return ratios.SpecialDefenseRatio;
                case StatsType.FactionDefenseRatio: return ratios.FactionDefenseRatio;
                case StatsType.ResistanceRatio: return ratios.ResistanceRatio;
                case StatsType.CriticalHitRatio: return ratios.CriticalHitRatio;
                case StatsType.FumbleHitRatio: return ratios.FumbleHitRatio;
                case StatsType.SpeedRatio: return ratios.SpeedRatio;
                case StatsType.ModifierPow: return ratios.ModifierPOW;
                case StatsType.SpeedAtStart: return ratios.SpeedAtStart;
                default: return 0;
            }
        }

        #endregion
    }
}
