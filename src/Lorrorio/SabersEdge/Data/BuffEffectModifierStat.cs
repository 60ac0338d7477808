/*
 * Carries one stat-modifying buff effect that is read from and written to a Thrift protocol, and
 * turns its per-level values into stat changes on a character. When the buff is applied or
 * removed, OnApply and OnRemove look up the value for the buff level, negate it on removal, and
 * copy it into every stat named in StatsTypes. They hand the result to the character's
 * BuffModifiers, as flat CombatStats or as CombatStatsRatios depending on ValueIsPercentage. The
 * target profiles come from CharacterProfileInfoIds through a lazily built, cached list. Property
 * setters mark the matching __isset flag, which ToString consults, while Write decides by null
 * checks alone.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data {
	/// <summary>
	/// StatsTypes must be non-null before OnApply, OnRemove or ShouldShowOnAction, which all
	/// enumerate it without a null check.
	/// </summary>
	[Serializable]
	public class BuffEffectModifierStat : BuffEffectBase, TAbstractBase, TBase, IComponent, IBuffEffect {
		/// <summary>
		/// Cache filled on first read of CharacterProfileInfos; it is not a serialized field and
		/// Read does not reset it.
		/// </summary>
		private List<CharacterProfileInfo> _characterProfileInfos;
		private string _id;
		private string _descLocKey;
		private List<double> _valueLvls;
		private List<StatsType> _statsTypes;
		private bool _valueIsPercentage;
		private List<string> _characterProfileInfoIds;

		/// <summary>
		/// One flag per serialized field, set by each property setter, including the ones Read
		/// calls; ToString shows a field only when its flag is set, while Write ignores the flags.
		/// </summary>
		public Isset __isset;

		public BuffEffectModifierStat ()
		{
		}

		/// <summary>
		/// Picks the ratio or flat path from ValueIsPercentage at call time; OnRemove must see the
		/// same ValueIsPercentage, StatsTypes and level, or the removal goes to a different
		/// modifier set or amount than the one applied.
		/// </summary>
		public override void OnApply(BuffInfos infos)
		{
			if (ValueIsPercentage) {
				infos.Character.BuffModifiers.ModifyCombatStatsPercentage(CharacterProfileInfos, GetCombatStatsPercentageModifier (true, infos.Level));
			} else {
				infos.Character.BuffModifiers.ModifyCombatStats(CharacterProfileInfos, GetCombatStatsModifier (true, infos.Level));
			}
		}

		/// <summary>
		/// Mirror of OnApply with the value negated; for example, a flat level value of 12 is
		/// passed as +12 on apply and -12 on remove.
		/// </summary>
		public override void OnRemove(BuffInfos infos)
		{
			if (ValueIsPercentage) {
				infos.Character.BuffModifiers.ModifyCombatStatsPercentage(CharacterProfileInfos, GetCombatStatsPercentageModifier (false, infos.Level));
			} else {
				infos.Character.BuffModifiers.ModifyCombatStats(CharacterProfileInfos, GetCombatStatsModifier (false, infos.Level));
			}
		}

        /// <summary>
        /// Both conditions must hold: the action type must be one this buff's stats feed, and the
        /// target's profile must match at least one resolved profile, so an empty profile list
        /// yields false.
        /// </summary>
        public override bool ShouldShowOnAction(BuffEffectTextDisplayInfos infos)
        {
            return AffectsAbility(infos.ActionType) && CharacterProfileInfos.Any(p => infos.Target.Character.Profile.Matches(p));
        }

        /// <summary>
        /// Maps an action outcome to the stats that bear on it: dealt attacks look at the four
        /// attack stats, dealt heals and defense only at Special, received attacks at the four
        /// defense ratios, and received heals at HealingRatio. Any other outcome, or an empty
        /// StatsTypes, gives false.
        /// </summary>
        private bool AffectsAbility(ActionOutcomeType actionType)
        {
            if (actionType == ActionOutcomeType.AttackDealt)
            {
                return StatsTypes.Any(s => s == StatsType.AttackMelee || s == StatsType.AttackRanged || s == StatsType.Faction || s == StatsType.Special);
            }
            if (actionType == ActionOutcomeType.HealDealt)
            {
                return StatsTypes.Any(s => s == StatsType.Special);
            }
            if (actionType == ActionOutcomeType.Defense)
            {
                return StatsTypes.Any(s => s == StatsType.Special);
            }
            if (actionType == ActionOutcomeType.AttackReceived)
            {
                return StatsTypes.Any(s => s == StatsType.MeleeDefenseRatio || s == StatsType.RangedDefenseRatio
                    || s == StatsType.FactionDefenseRatio || s == StatsType.SpecialDefenseRatio);
            }
            if (actionType == ActionOutcomeType.HealReceived)
            {
                return StatsTypes.Any(s => s == StatsType.HealingRatio);

            }

            return false;
        }

		/// <summary>
		/// Builds a flat modifier in which every listed stat gets the same level value; stats not
		/// listed keep whatever new CombatStats() gives them, and duplicate entries just reassign
		/// the same value.
		/// </summary>
		private CombatStats GetCombatStatsModifier(bool onApply, int level)
		{
			CombatStats modifier = new CombatStats ();
			double value = SkillHelper.GetValueForLevel<double>(ValueLvls, level);
			// Negating before the casts keeps apply and remove symmetric: 2.7 becomes 2 on apply
			// and -2.7 becomes -2 on remove, since the int cast truncates toward zero.
			if (!onApply) {
				value *= -1;
			}
			foreach (StatsType statsType in StatsTypes) {
				switch (statsType) {
				// Integer stats (Melee, Ranged, Faction, Special, Health, SpeedAtStart) drop the
				// fraction, while ratio stats keep the full double.
				case StatsType.AttackMelee:
					modifier.Melee = (int)value;
					break;
				case StatsType.AttackRanged:
					modifier.Ranged = (int)value;
					break;
				case StatsType.Faction:
					modifier.Faction = (int)value;
					break;
				case StatsType.Special:
					modifier.Special = (int)value;
					break;
				case StatsType.Health:
					modifier.Health = (int)value;
					break;
				case StatsType.ShieldRatio:
					modifier.ShieldRatio = value;
					break;
				case StatsType.HealingRatio:
					modifier.HealingRatio = value;
					break;
				case StatsType.MeleeDefenseRatio:
					modifier.MeleeDefenseRatio = value;
					break;
				case StatsType.RangedDefenseRatio:
					modifier.RangedDefenseRatio = value;
					break;
				case StatsType.FactionDefenseRatio:
					modifier.FactionDefenseRatio = value;
					break;
				case StatsType.SpecialDefenseRatio:
					modifier.SpecialDefenseRatio = value;
					break;
				case StatsType.ResistanceRatio:
					modifier.ResistanceRatio = value;
					break;
				case StatsType.CriticalHitRatio:
					modifier.CriticalHitRatio = value;
					break;
				case StatsType.FumbleHitRatio:
					modifier.FumbleHitRatio = value;
					break;
                case StatsType.SpeedRatio:
                    modifier.SpeedRatio = value;
					break;
                case StatsType.SpeedAtStart:
                    modifier.SpeedAtStart = (int)value;
                    break;
                case StatsType.ModifierPow:
                    modifier.ModifierPOW = value;
                    break;
				// An unhandled StatsType only logs an error and the loop goes on, so the other
				// listed stats are still set.
				default:
					UnityEngine.Debug.LogError("Unsupported StatsType value for BuffEffectModifierStat");
                    break;
				}
			}

			return modifier;
		}
        /// <summary>
        /// Ratio counterpart of GetCombatStatsModifier with the same lookup and sign rule, but
        /// every field, including the integer stats of the flat path, takes the double value
        /// untruncated, e.g. 0.15 stays 0.15 for Melee.
        /// </summary>
        private CombatStatsRatios GetCombatStatsPercentageModifier(bool onApply, int level)
        {
            CombatStatsRatios modifier = new CombatStatsRatios();
            double value = SkillHelper.GetValueForLevel<double>(ValueLvls, level);
            if (!onApply)
            {
                value *= -1;
            }
            foreach (StatsType statsType in StatsTypes)
            {
                switch (statsType)
                {
                    case StatsType.AttackMelee:
                        modifier.Melee = value;
                        break;
                    case StatsType.AttackRanged:
                        modifier.Ranged = value;
                        break;
                    case StatsType.Faction:
                        modifier.Faction = value;
                        break;
                    case StatsType.Special:
                        modifier.Special = value;
                        break;
                    case StatsType.Health:
                        modifier.Health = value;
                        break;
                    case StatsType.ShieldRatio:
                        modifier.ShieldRatio = value;
                        break;
                    case StatsType.HealingRatio:
                        modifier.HealingRatio = value;
                        break;
                    case StatsType.MeleeDefenseRatio:
                        modifier.MeleeDefenseRatio = value;
                        break;
                    case StatsType.RangedDefenseRatio:
                        modifier.RangedDefenseRatio = value;
                        break;
                    case StatsType.FactionDefenseRatio:
                        modifier.FactionDefenseRatio = value;
                        break;
                    case StatsType.SpecialDefenseRatio:
                        modifier.SpecialDefenseRatio = value;
                        break;
                    case StatsType.ResistanceRatio:
                        modifier.ResistanceRatio = value;
                        break;
                    case StatsType.CriticalHitRatio:
                        modifier.CriticalHitRatio = value;
                        break;
                    case StatsType.FumbleHitRatio:
                        modifier.FumbleHitRatio = value;
                        break;
                    case StatsType.SpeedRatio:
                        modifier.SpeedRatio = value;
                        break;
                    case StatsType.SpeedAtStart:
                        modifier.SpeedAtStart = value;
                        break;
                    case StatsType.ModifierPow:
                        modifier.ModifierPOW = value;
                        break;
                    // Same logging fallback as the flat path; the remaining listed stats are still
                    // filled.
                    default:
                        UnityEngine.Debug.LogError("Unsupported StatsType value for BuffEffectModifierStat");
                        break;
                }
            }

            return modifier;
        }

		/// <summary>
		/// Fills placeholder {0} of the localized text with the magnitude of the level value, using
		/// the percentage lookup when ValueIsPercentage is set; a null key returns an empty string
		/// before any lookup.
		/// </summary>
		public override string GetDescription(int level)
		{
			if (DescLocKey == null) {
				return String.Empty;
			}

			// Taking the absolute value means a value of -10 displays as 10, so the localized
			// string's wording has to say whether it is a bonus or a penalty. The flat branch
			// narrows the double to float before taking it.
			return String.Format(Lorrorio.Localization.Localization.GetString (DescLocKey), 
                ValueIsPercentage ? UnityEngine.Mathf.Abs(SkillHelper.GetPercValueForLevel(ValueLvls, level)) : UnityEngine.Mathf.Abs((float)SkillHelper.GetValueForLevel<double>(ValueLvls, level)));
		}

		/// <summary>
		/// Same formatting as GetDescription, but the argument is the absolute difference between
		/// the two levels' values, computed by the helper that matches ValueIsPercentage.
		/// </summary>
		public override string GetLevelDiffDescription(int fromLevel, int toLevel)
		{
			if (DescLocKey == null) {
				return String.Empty;
			}

			return String.Format(Lorrorio.Localization.Localization.GetString (DescLocKey), 
                ValueIsPercentage ? SkillHelper.GetAbsPercValueDiff(ValueLvls, fromLevel, toLevel) : SkillHelper.GetAbsValueDiff(ValueLvls, fromLevel, toLevel));
		}

		/// <summary>
		/// Resolves CharacterProfileInfoIds to profile objects on first access and keeps the
		/// result, so assigning new ids afterwards does not rebuild the list; only a null result is
		/// retried on the next access.
		/// </summary>
		public List<CharacterProfileInfo> CharacterProfileInfos
		{
			get {
				if (_characterProfileInfos == null) {
					_characterProfileInfos = PartialHelper.GetList<CharacterProfileInfo>(CharacterProfileInfoIds);
				}
				return _characterProfileInfos;
			}
		}

		public string Id
		{
			get {
				return _id;
			}
			set {
				__isset.id = true;
				_id = value;
			}
		}

		public string DescLocKey
		{
			get {
				return _descLocKey;
			}
			set {
				__isset.descLocKey = true;
				_descLocKey = value;
			}
		}

		public List<double> ValueLvls
		{
			get {
				return _valueLvls;
			}
			set {
				__isset.valueLvls = true;
				_valueLvls = value;
			}
		}

		public List<StatsType> StatsTypes
		{
			get {
				return _statsTypes;
			}
			set {
				__isset.statsTypes = true;
				_statsTypes = value;
			}
		}

		public bool ValueIsPercentage
		{
			get {
				return _valueIsPercentage;
			}
			set {
				__isset.valueIsPercentage = true;
				_valueIsPercentage = value;
			}
		}

		public List<string> CharacterProfileInfoIds
		{
			get {
				return _characterProfileInfoIds;
			}
			set {
				__isset.characterProfileInfoIds = true;
				_characterProfileInfoIds = value;
			}
		}

		/// <summary>
		/// Reads fields until the Stop marker, matching on field ID rather than order. A field
		/// whose wire type differs from the expected one, or an unknown ID, is skipped so the other
		/// fields still load. Each list field replaces the current list instead of appending to it,
		/// and fields absent from the input keep their previous values and isset flags.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			iprot.ReadStructBegin();
			while (true) {
				TField field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) {
					break;
				}
				switch (field.ID) {
				case 1:
					if (field.Type == TType.String) {
						Id = iprot.ReadString();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.String) {
						DescLocKey = iprot.ReadString();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.List) {
						ValueLvls = new List<double>();
						TList valueList = iprot.ReadListBegin();
						for (int i = 0; i < valueList.Count; i++) {
							double element = iprot.ReadDouble();
							ValueLvls.Add(element);
						}
						iprot.ReadListEnd();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.List) {
						StatsTypes = new List<StatsType>();
						TList statsList = iprot.ReadListBegin();
						for (int i = 0; i < statsList.Count; i++) {
							// The enum is cast from the raw int without a range check, so an
							// unknown number becomes a StatsType that the modifier builders log as
							// unsupported.
							StatsType element = (StatsType)iprot.ReadI32();
							StatsTypes.Add(element);
						}
						iprot.ReadListEnd();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.Bool) {
						ValueIsPercentage = iprot.ReadBool();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == TType.List) {
						CharacterProfileInfoIds = new List<string>();
						TList idList = iprot.ReadListBegin();
						for (int i = 0; i < idList.Count; i++) {
							string element = iprot.ReadString();
							CharacterProfileInfoIds.Add(element);
						}
						iprot.ReadListEnd();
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
		/// Writes fields in ID order; reference fields are emitted only when non-null, whatever
		/// their isset flag says.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct structDesc = new TStruct("BuffEffectModifierStat");
			oprot.WriteStructBegin(structDesc);
			TField field = new TField();
			if (Id != null) {
				field.Name = "id";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Id);
				oprot.WriteFieldEnd();
			}
			if (ValueLvls != null) {
				field.Name = "valueLvls";
				field.Type = TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.Double, ValueLvls.Count));
				foreach (double element in ValueLvls) {
					oprot.WriteDouble(element);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			if (StatsTypes != null) {
				field.Name = "statsTypes";
				field.Type = TType.List;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.I32, StatsTypes.Count));
				foreach (StatsType element in StatsTypes) {
					oprot.WriteI32((int)element);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			if (DescLocKey != null) {
				field.Name = "descLocKey";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLocKey);
				oprot.WriteFieldEnd();
			}
			// The bool has no null state, so it is written every time, as false when never set.
			field.Name = "valueIsPercentage";
			field.Type = TType.Bool;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(ValueIsPercentage);
			oprot.WriteFieldEnd();
			if (CharacterProfileInfoIds != null) {
				field.Name = "characterProfileInfoIds";
				field.Type = TType.List;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.String, CharacterProfileInfoIds.Count));
				foreach (string element in CharacterProfileInfoIds) {
					oprot.WriteString(element);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists are appended through List's own ToString, so they print as the type name rather
		/// than their elements.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("BuffEffectModifierStat(");
			bool first = true;
			if (Id != null && __isset.id) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("Id: ");
				sb.Append(Id);
			}
			if (DescLocKey != null && __isset.descLocKey) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("DescLocKey: ");
				sb.Append(DescLocKey);
			}
			if (ValueLvls != null && __isset.valueLvls) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("ValueLvls: ");
				sb.Append(ValueLvls);
			}
			if (StatsTypes != null && __isset.statsTypes) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("StatsTypes: ");
				sb.Append(StatsTypes);
			}
			if (__isset.valueIsPercentage) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("ValueIsPercentage: ");
				sb.Append(ValueIsPercentage);
			}
			if (CharacterProfileInfoIds != null && __isset.characterProfileInfoIds) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("CharacterProfileInfoIds: ");
				sb.Append(CharacterProfileInfoIds);
			}
			sb.Append(")");
			return sb.ToString();
		}

		/// <summary>
		/// All flags start false on a new instance because the struct's bool fields default to
		/// false.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool id;
			public bool descLocKey;
			public bool valueLvls;
			public bool statsTypes;
			public bool valueIsPercentage;
			public bool characterProfileInfoIds;
		}
    }
}
