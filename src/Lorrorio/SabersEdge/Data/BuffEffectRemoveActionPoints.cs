/*
 * Defines a buff effect that takes a fixed number of action points from a character while it
 * lasts, with Thrift serialization. OnApply reports Quantity to BuffModifiers and OnRemove reports
 * its negation, so the two calls cancel only if Quantity is unchanged between them.
 */
using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data {
	/// <summary>
	/// Id and DescLocKey may be null, and Quantity is 0 until it is set or read.
	/// </summary>
	[Serializable]
	public class BuffEffectRemoveActionPoints : BuffEffectBase, TAbstractBase, TBase, IComponent, IBuffEffect {
		private string _id;
		private string _descLocKey;
		private int _quantity;

		public Isset __isset;

		public BuffEffectRemoveActionPoints ()
		{
		}

		/// <summary>
		/// Quantity is read at call time and has no level scaling; for example, Quantity 2 passes
		/// +2 here and -2 in OnRemove.
		/// </summary>
		public override void OnApply(BuffInfos infos)
		{
			infos.Character.BuffModifiers.UpdateActionPointsRemoved(Quantity);
		}

		public override void OnRemove(BuffInfos infos)
		{
			infos.Character.BuffModifiers.UpdateActionPointsRemoved(-Quantity);
		}

		/// <summary>
		/// Inserts Quantity as placeholder {0}. Unlike the stat effect it is not made absolute, so
		/// a negative quantity shows with its sign, and a null key gives an empty string.
		/// </summary>
		public override string GetDescription(int level)
		{
			if (DescLocKey == null) {
				return String.Empty;
			}

			return String.Format(Lorrorio.Localization.Localization.GetString (DescLocKey), Quantity);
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

		public int Quantity
		{
			get {
				return _quantity;
			}
			set {
				__isset.quantity = true;
				_quantity = value;
			}
		}

		/// <summary>
		/// Quantity is accepted only as an I32 field; any other wire type under ID 3 is skipped and
		/// leaves Quantity and its flag unchanged.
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
				case 2:
					if (field.Type == TType.String) {
						DescLocKey = iprot.ReadString();
					} else {
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.I32) {
						Quantity = iprot.ReadI32();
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

		public void Write(TProtocol oprot)
		{
			TStruct structDesc = new TStruct("BuffEffectRemoveActionPoints");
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
			if (DescLocKey != null) {
				field.Name = "descLocKey";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(DescLocKey);
				oprot.WriteFieldEnd();
			}
			// Quantity is an int with no null state, so it is written unconditionally, as 0 when
			// never set.
			field.Name = "quantity";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Quantity);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("BuffEffectRemoveActionPoints(");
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
			// Quantity appears only when its flag is set, even though Write always emits it.
			if (__isset.quantity) {
				if (!first) {
					sb.Append(", ");
				}
				first = false;
				sb.Append("Quantity: ");
				sb.Append(Quantity);
			}
			sb.Append(")");
			return sb.ToString();
		}

		[Serializable]
		public struct Isset {
			public bool id;
			public bool descLocKey;
			public bool quantity;
		}
	}
}
