/*
 * Holds an XpPack's static id and a quantity, readable from Thrift or from JSON through Parse.
 * Read matches fields by Thrift id: id 1 must be a string for StaticId and id 2 an i32 for
 * Quantity. Any unknown id, or a known id with the wrong wire type, is skipped, so that field
 * keeps its earlier value. Write uses the same ids, leaves out StaticId when it is null and always
 * writes Quantity. The ServerItem slot is reached only through the IServerSyncable interface, and
 * neither Read nor Write carries it.
 */
namespace Lorrorio.SabersEdge.Data
{
	using System;
	using System.Text;
	using System.Linq;
	using Thrift;
	using Thrift.Collections;
	using Thrift.Protocol;
	using Thrift.Transport;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.Core;

	[Serializable]
	public class XpPackItem : TAbstractBase, TBase, IServerSyncable {

		ServerItem IServerSyncable.ServerItem
		{
			get
			{
				return _serverItem;
			}
			set
			{
				_serverItem = value;
			}
		}

		private XpPack _xpPack;
		public XpPack XpPack
		{
			get
			{
				// The XpPack is looked up from StaticId on first access and then cached, so a
				// later change to StaticId does not refresh it. A null lookup result is not cached
				// and is retried on the next access.
				if (_xpPack == null)
				{
					_xpPack = PartialHelper.GetComponent<XpPack>(StaticId);
				}
				return _xpPack;
			}
		}

		public static bool Parse(string json, out XpPackItem xpPackItem)
		{
			// Parse returns false only when the decoder yields null. A decoded object with missing
			// fields still counts as success.
			xpPackItem = Serializer.JsonDecode<XpPackItem>(json);

			if (xpPackItem == null)
			{
				return false;
			}

			return true;
		}

		[Serializable]
		public struct Isset {
			public bool StaticId;
			public bool Quantity;
		}

		/// <summary>
		/// The flags are set only by the property setters, so ToString lists only fields that were
		/// assigned through a property or by Read.
		/// </summary>
		[NonSerialized]
		public Isset __isset;

		private ServerItem _serverItem;
		private string _StaticId;
		private int _Quantity;

		public string StaticId {
			get {
				return _StaticId;
			}
			set {
				__isset.StaticId = true;
				this._StaticId = value;
			}
		}

		public int Quantity {
			get {
				return _Quantity;
			}
			set {
				__isset.Quantity = true;
				this._Quantity = value;
			}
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
							StaticId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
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

		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("XpPackItem");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (StaticId != null) {
				field.Name = "StaticId";
				field.Type = TType.String;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(StaticId);
				oprot.WriteFieldEnd();
			}
			field.Name = "Quantity";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			// Quantity is written even if it was never set, in which case it goes out as 0.
			oprot.WriteI32(Quantity);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("XpPackItem(");
			bool __first = true;
			if (StaticId != null && __isset.StaticId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("StaticId: ");
				__sb.Append(StaticId);
			}
			if (__isset.Quantity) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Quantity: ");
				__sb.Append(Quantity);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
