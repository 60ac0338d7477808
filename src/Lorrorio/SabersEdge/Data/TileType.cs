namespace Lorrorio.SabersEdge.Data
{
	using System;
	using System.Text;
	using System.Linq;
	using Thrift;
	using Thrift.Collections;
	using Thrift.Protocol;
	using Thrift.Transport;

	using UnityEngine;
	using Lorrorio.Core;
	using Lorrorio.AssetBundles;

	[Serializable]
	public class TileType : TAbstractBase, TBase, IComponent {

		public TileType() {
		}

		public UnityEngine.Color ConnectionColor
		{
			get
			{
				return new UnityEngine.Color((float)ConnectionColorData.R, (float)ConnectionColorData.G, (float)ConnectionColorData.B, (float)ConnectionColorData.A);
			}
		}

		public bool IsExotic
		{
			get
			{
				return
					TypeId == ETileTypeId.EXOTIC_EXTRA_ACTION ||
					TypeId == ETileTypeId.EXOTIC_EXTRA_DOUBLOONS ||
					TypeId == ETileTypeId.EXOTIC_EXTRA_STONES ||
					TypeId == ETileTypeId.EXOTIC_HEALING_POTION ||
					TypeId == ETileTypeId.EXOTIC_XENOLITH ||
					TypeId == ETileTypeId.VARIATION_EXOTIC;
			}
		}

		private GameObject _prefabObject;

		public GameObject GetPrefab()
		{
			if (_prefabObject == null)
			{
				_prefabObject = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, PrefabName) as GameObject;
				if (_prefabObject == null)
				{
#if DEBUG_LOG_PREFAB
					Debug.LogWarning("Could not find prefab for tile type: " + Id);
#endif
				}
			}

			return _prefabObject;
		}


		public bool IsAttack
		{
			get
			{
				return TargetingType==TargetingType.TargetedEnemy || TargetingType==TargetingType.AllEnemies;
			}
		}

		private LocalizationInfo _localization;
		public LocalizationInfo Localization
		{
			get
			{
				if (_localization == null)
				{
					_localization = PartialHelper.GetComponent<LocalizationInfo>(LocalizationId);
				}
				return _localization;
			}
		}

		private Skill _skill;
		public Skill Skill
		{
			get
			{
				if (_skill == null)
				{
					_skill = PartialHelper.GetComponent<Skill>(SkillId);
				}
				return _skill;
			}
		}

		[Serializable]
		public struct Isset {
			public bool id;
			public bool TypeId;
			public bool AbilityType;
			public bool prefabName;
			public bool connectionColorData;
			public bool applicationType;
			public bool localizationId;
			public bool skillId;
			public bool targetingType;
		}

		[NonSerialized]
		public Isset __isset;

		private string _id;
		private ETileTypeId _TypeId;
		private AbilityType _AbilityType;
		private string _prefabName;
		private Color _connectionColorData;
		private ApplicationType _applicationType;
		private string _localizationId;
		private string _skillId;
		private TargetingType _targetingType;

		public string Id {
			get {
				return _id;
			}
			set {
				__isset.id = true;
				this._id = value;
			}
		}

		public ETileTypeId TypeId {
			get {
				return _TypeId;
			}
			set {
				__isset.TypeId = true;
				this._TypeId = value;
			}
		}

		public AbilityType AbilityType {
			get {
				return _AbilityType;
			}
			set {
				__isset.AbilityType = true;
				this._AbilityType = value;
			}
		}

		public string PrefabName {
			get {
				return _prefabName;
			}
			set {
				__isset.prefabName = true;
				this._prefabName = value;
			}
		}

		public Color ConnectionColorData {
			get {
				return _connectionColorData;
			}
			set {
				__isset.connectionColorData = true;
				this._connectionColorData = value;
			}
		}

		public ApplicationType ApplicationType {
			get {
				return _applicationType;
			}
			set {
				__isset.applicationType = true;
				this._applicationType = value;
			}
		}

		public string LocalizationId {
			get {
				return _localizationId;
			}
			set {
				__isset.localizationId = true;
				this._localizationId = value;
			}
		}

		public string SkillId {
			get {
				return _skillId;
			}
			set {
				__isset.skillId = true;
				this._skillId = value;
			}
		}

		public TargetingType TargetingType {
			get {
				return _targetingType;
			}
			set {
				__isset.targetingType = true;
				this._targetingType = value;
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
							Id = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							TypeId = (ETileTypeId)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							AbilityType = (AbilityType)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.String) {
							PrefabName = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.Struct) {
							ConnectionColorData = new Color();
							ConnectionColorData.Read(iprot);
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.I32) {
							ApplicationType = (ApplicationType)iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.String) {
							LocalizationId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.String) {
							SkillId = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == TType.I32) {
							TargetingType = (TargetingType)iprot.ReadI32();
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
			TStruct struc = new TStruct("TileType");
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
			field.Name = "TypeId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)TypeId);
			oprot.WriteFieldEnd();
			field.Name = "AbilityType";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)AbilityType);
			oprot.WriteFieldEnd();
			if (PrefabName != null) {
				field.Name = "prefabName";
				field.Type = TType.String;
				field.ID = 4;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(PrefabName);
				oprot.WriteFieldEnd();
			}
			if (ConnectionColorData != null) {
				field.Name = "connectionColorData";
				field.Type = TType.Struct;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				ConnectionColorData.Write(oprot);
				oprot.WriteFieldEnd();
			}
			field.Name = "applicationType";
			field.Type = TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)ApplicationType);
			oprot.WriteFieldEnd();
			if (LocalizationId != null) {
				field.Name = "localizationId";
				field.Type = TType.String;
				field.ID = 11;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(LocalizationId);
				oprot.WriteFieldEnd();
			}
			if (SkillId != null) {
				field.Name = "skillId";
				field.Type = TType.String;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(SkillId);
				oprot.WriteFieldEnd();
			}
			field.Name = "targetingType";
			field.Type = TType.I32;
			field.ID = 15;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)TargetingType);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("TileType(");
			bool __first = true;
			if (Id != null && __isset.id) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("Id: ");
				__sb.Append(Id);
			}
			if (__isset.TypeId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TypeId: ");
				__sb.Append(TypeId);
			}
			if (__isset.AbilityType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("AbilityType: ");
				__sb.Append(AbilityType);
			}
			if (PrefabName != null && __isset.prefabName) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("PrefabName: ");
				__sb.Append(PrefabName);
			}
			if (ConnectionColorData != null && __isset.connectionColorData) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ConnectionColorData: ");
				__sb.Append(ConnectionColorData== null ? "<null>" : ConnectionColorData.ToString());
			}
			if (__isset.applicationType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("ApplicationType: ");
				__sb.Append(ApplicationType);
			}
			if (LocalizationId != null && __isset.localizationId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("LocalizationId: ");
				__sb.Append(LocalizationId);
			}
			if (SkillId != null && __isset.skillId) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("SkillId: ");
				__sb.Append(SkillId);
			}
			if (__isset.targetingType) {
				if(!__first) { __sb.Append(", "); }
				__first = false;
				__sb.Append("TargetingType: ");
				__sb.Append(TargetingType);
			}
			__sb.Append(")");
			return __sb.ToString();
		}

	}

}
