/*
 * Defines a buff effect that blocks a list of ability types on a character while it is in force,
 * with Thrift read and write support. OnApply and OnRemove both go through ApplyBlockAbilities.
 * That method sets or clears the block for each listed type, then sets the stun animation from the
 * character's resulting ability state. Property setters record which fields were set in __isset,
 * which ToString reads.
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
	[Serializable]
	public class BuffEffectPreventAbilityType : BuffEffectBase, TAbstractBase, TBase, IComponent, IBuffEffect {
		private string _id;
		private string _descLocKey;
		private List<AbilityType> _abilityTypes;

		public Isset __isset;

		public BuffEffectPreventAbilityType ()
		{
		}

		public override void OnApply(BuffInfos infos)
		{
			ApplyBlockAbilities (infos, true);
		}

		public override void OnRemove(BuffInfos infos)
		{
			ApplyBlockAbilities (infos, false);
		}

		/// <summary>
		/// blocked is true on apply and false on remove. AbilityTypes must be non-null, since the
		/// foreach has no guard; an empty list changes no block but still refreshes the stun
		/// animation.
		/// </summary>
		private void ApplyBlockAbilities(BuffInfos infos, bool blocked)
		{
			BuffModifiers bm = infos.Character.BuffModifiers;
			foreach (AbilityType abilityType in AbilityTypes) {
				bm.SetBlockAbilityType(blocked, abilityType);
			}

			// Stun is decided from what BuffModifiers reports after the update, not from this
			// buff's list. It turns on only when melee, ranged, special and faction are all
			// unusable, and any one usable type turns it off. For example, blocking only
			// AttackMelee and AttackRanged leaves the animation off.
			if (!bm.CanUseAbilityType (AbilityType.AttackMelee)
			    && !bm.CanUseAbilityType (AbilityType.AttackRanged)
			    && !bm.CanUseAbilityType (AbilityType.Special)
			    && !bm.CanUseAbilityType (AbilityType.Faction)) {
				infos.Character.CharacterAnimator.SetStunAnim (true);
			} else {
				infos.Character.CharacterAnimator.SetStunAnim (false);
			}
		}

		/// <summary>
		/// The localized text is returned with no format arguments, since this effect has no value
		/// to insert; a null key yields an empty string.
		/// </summary>
		public override string GetDescription(int level)
		{
			if (DescLocKey == null) {
				return String.Empty;
			}

			return Lorrorio.Localization.Localization.GetString (DescLocKey);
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

		public List<AbilityType> AbilityTypes
		{
			get {
				return _abilityTypes;
			}
			set {
				__isset.abilityTypes = true;
				_abilityTypes = value;
			}
		}

		/// <summary>
		/// Here field 3 is the description key and field 2 the ability list. Mismatched wire types
		/// and unknown IDs are skipped, and AbilityType is cast from the raw int without a range
		/// check.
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
				case 3:
					if (field.Type == TType.String) {
						DescLocKey = iprot.ReadString();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.List) {
						AbilityTypes = new List<AbilityType>();
						TList abilityList = iprot.ReadListBegin();
						for (int i = 0; i < abilityList.Count; i++) {
							AbilityType element = (AbilityType)iprot.ReadI32();
							AbilityTypes.Add(element);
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
		/// Emits fields in ID order and only those that are non-null, regardless of isset flags.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct structDesc = new TStruct("BuffEffectPreventAbilityType");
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
			if (AbilityTypes != null) {
				field.Name = "abilityTypes";
				field.Type = TType.List;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteListBegin(new TList(TType.I32, AbilityTypes.Count));
				foreach (AbilityType element in AbilityTypes) {
					oprot.WriteI32((int)element);
				}
				oprot.WriteListEnd();
				oprot.WriteFieldEnd();
			}
			if (DescLocKey != null) {
				field.Name = "descLocKey";
				field.Type = TType.String;
				field.ID = 3;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLocKey);
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Shows each field only when it is non-null and its isset flag is set; AbilityTypes prints
		/// through List's ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("BuffEffectPreventAbilityType(");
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
			if (AbilityTypes != null && __isset.abilityTypes) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("AbilityTypes: ");
				sb.Append(AbilityTypes);
			}
			sb.Append(")");
			return sb.ToString();
		}

		[Serializable]
		public struct Isset {
			public bool id;
			public bool descLocKey;
			public bool abilityTypes;
		}
	}
}
