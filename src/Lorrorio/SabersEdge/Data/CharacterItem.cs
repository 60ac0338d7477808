/*
 * Represents one character record: a static id, level, an XP value, crew state, rarity, four skill
 * levels, shards, a gear-set level and a list of booleans for gear-set progression. It moves that
 * record through a Thrift protocol or decodes it from JSON. Setters raise matching __isset flags,
 * so ToString lists only fields that were assigned, while Write ignores the flags and emits every
 * numeric field. It also carries a ServerItem, reachable only through IServerSyncable, which the
 * Thrift Read and Write do not carry.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Read handles field ids 1 through 12. The ServerItem slot has no field id and is not part of
    /// the Thrift encoding.
    /// </summary>
    [Serializable]
    public class CharacterItem : TAbstractBase, TBase, IServerSyncable
    {

        /// <summary>
        /// Explicit interface implementation: the ServerItem is reachable only through an
        /// IServerSyncable reference, not through a variable typed CharacterItem. Read, Write and
        /// ToString never touch it, so it does not survive a Thrift round trip.
        /// </summary>
        ServerItem IServerSyncable.ServerItem
        {
            get { return _serverItem; }
            set { _serverItem = value; }
        }

        /// <summary>
        /// Decodes the JSON with Serializer.JsonDecode and turns the outcome into a bool. On a null
        /// result it logs the raw JSON as an error and returns false with characterItem null. Any
        /// non-null result counts as success, and no field or __isset flag is checked here.
        /// </summary>
        public static bool Parse(string json, out CharacterItem characterItem)
        {
			characterItem = Serializer.JsonDecode<CharacterItem>(json);
			
			if (characterItem == null)
			{
                // The JSON is passed as a format argument rather than as the format string, so
                // braces inside it are not parsed as placeholders. The full payload is copied into
                // the log message.
                UnityEngine.Debug.LogError(string.Format("[CharacterItem] Could not parse CharacterItem from JSON data ({0}).", json));
				return false;
			}
			return true;
        }

        /// <summary>
        /// One flag per serialized field, all false in a new instance; setters turn them on and
        /// nothing here turns them off.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool StaticId;
            public bool Level;
            public bool XpForNextLevel;
            public bool CrewState;
            public bool Rarity;
            public bool MeleeSkillLevel;
            public bool RangedSkillLevel;
            public bool SpecialSkillLevel;
            public bool FactionSkillLevel;
            public bool Shards;
            public bool GearSetLevel;
            public bool CurrentGearSetProgression;
        }

        /// <summary>
        /// Holds the IServerSyncable item; unlike the other fields it has no __isset flag and no
        /// Thrift field id.
        /// </summary>
        private ServerItem _serverItem;
        private string _StaticId;
        private int _Level;
        private int _XpForNextLevel;
        private CharacterCrewState _CrewState;
        private RarityLevel _Rarity;
        private int _MeleeSkillLevel;
        private int _RangedSkillLevel;
        private int _SpecialSkillLevel;
        private int _FactionSkillLevel;
        private int _Shards;
        private int _GearSetLevel;
        private List<bool> _CurrentGearSetProgression;

        /// <summary>
        /// Public mutable struct field: changing a copied-out value of __isset does not change this
        /// instance's flags.
        /// </summary>
        public Isset __isset;

        public string StaticId
        {
            get
            {
                return _StaticId;
            }
            set
            {
                __isset.StaticId = true;
                _StaticId = value;
            }
        }

        public int Level
        {
            get
            {
                return _Level;
            }
            set
            {
                __isset.Level = true;
                _Level = value;
            }
        }

        public int XpForNextLevel
        {
            get
            {
                return _XpForNextLevel;
            }
            set
            {
                __isset.XpForNextLevel = true;
                _XpForNextLevel = value;
            }
        }

        /// <summary>
        /// CrewState and Rarity are enums carried on the wire as their int values.
        /// </summary>
        public CharacterCrewState CrewState
        {
            get
            {
                return _CrewState;
            }
            set
            {
                __isset.CrewState = true;
                _CrewState = value;
            }
        }

        public RarityLevel Rarity
        {
            get
            {
                return _Rarity;
            }
            set
            {
                __isset.Rarity = true;
                _Rarity = value;
            }
        }

        public int MeleeSkillLevel
        {
            get
            {
                return _MeleeSkillLevel;
            }
            set
            {
                __isset.MeleeSkillLevel = true;
                _MeleeSkillLevel = value;
            }
        }

        public int RangedSkillLevel
        {
            get
            {
                return _RangedSkillLevel;
            }
            set
            {
                __isset.RangedSkillLevel = true;
                _RangedSkillLevel = value;
            }
        }

        public int SpecialSkillLevel
        {
            get
            {
                return _SpecialSkillLevel;
            }
            set
            {
                __isset.SpecialSkillLevel = true;
                _SpecialSkillLevel = value;
            }
        }

        public int FactionSkillLevel
        {
            get
            {
                return _FactionSkillLevel;
            }
            set
            {
                __isset.FactionSkillLevel = true;
                _FactionSkillLevel = value;
            }
        }

        public int Shards
        {
            get
            {
                return _Shards;
            }
            set
            {
                __isset.Shards = true;
                _Shards = value;
            }
        }

        public int GearSetLevel
        {
            get
            {
                return _GearSetLevel;
            }
            set
            {
                __isset.GearSetLevel = true;
                _GearSetLevel = value;
            }
        }

        public List<bool> CurrentGearSetProgression
        {
            get
            {
                return _CurrentGearSetProgression;
            }
            set
            {
                __isset.CurrentGearSetProgression = true;
                _CurrentGearSetProgression = value;
            }
        }

        /// <summary>
        /// Reads one struct until the Stop field. Each known id is accepted only with its expected
        /// wire type, and mismatched or unknown fields are skipped whole through
        /// TProtocolUtil.Skip. Assigning through the properties raises the matching flags, and
        /// fields missing from the input keep their earlier values.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                { 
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
                            Level = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                            XpForNextLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.I32) {
                            // A C# enum cast accepts any int, so a number with no defined
                            // CharacterCrewState member is stored as it is, without an error. The
                            // cast into Rarity below behaves the same way.
                            CrewState = (CharacterCrewState)iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 5:
                        if (field.Type == TType.I32) {
                            Rarity = (RarityLevel)iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.I32) {
                            MeleeSkillLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.I32) {
                            RangedSkillLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.I32) {
                            SpecialSkillLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.I32) {
                            FactionSkillLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == TType.I32) {
                            Shards = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.I32) {
                            GearSetLevel = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == TType.List) {
                            {
                                // A new list replaces any earlier one on every read of field 12,
                                // so progression values are never appended to stale contents.
                                CurrentGearSetProgression = new List<bool>();
                                TList _list7 = iprot.ReadListBegin();
                                // Reads exactly the element count from the list header, one bool
                                // per element, and then closes the list.
                                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                                {
                                    bool _elem9;
                                    _elem9 = iprot.ReadBool();
                                    CurrentGearSetProgression.Add(_elem9);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown field ids are skipped, so input carrying extra fields still reads.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Called after every non-Stop field, including skipped ones, so each field begin
                // has its end.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes fields in id order, 1 to 12. StaticId and CurrentGearSetProgression are left out
        /// when null, while every numeric and enum field is written whatever its flag says, so
        /// unset values go out as 0. The shared TField is reassigned Name, Type and ID before each
        /// WriteFieldBegin.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("CharacterItem");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (StaticId != null)
            {
                field.Name = "StaticId";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(StaticId);
                oprot.WriteFieldEnd();
            }
            field.Name = "Level";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Level);
            oprot.WriteFieldEnd();
            field.Name = "XpForNextLevel";
            field.Type = TType.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(XpForNextLevel);
            oprot.WriteFieldEnd();
            field.Name = "CrewState";
            field.Type = TType.I32;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            // The enum goes back out as its underlying int, the inverse of the cast in Read, so
            // values without a named member survive a round trip.
            oprot.WriteI32((int)CrewState);
            oprot.WriteFieldEnd();
            field.Name = "Rarity";
            field.Type = TType.I32;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32((int)Rarity);
            oprot.WriteFieldEnd();
            field.Name = "MeleeSkillLevel";
            field.Type = TType.I32;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(MeleeSkillLevel);
            oprot.WriteFieldEnd();
            field.Name = "RangedSkillLevel";
            field.Type = TType.I32;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(RangedSkillLevel);
            oprot.WriteFieldEnd();
            field.Name = "SpecialSkillLevel";
            field.Type = TType.I32;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(SpecialSkillLevel);
            oprot.WriteFieldEnd();
            field.Name = "FactionSkillLevel";
            field.Type = TType.I32;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(FactionSkillLevel);
            oprot.WriteFieldEnd();
            field.Name = "Shards";
            field.Type = TType.I32;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Shards);
            oprot.WriteFieldEnd();
            field.Name = "GearSetLevel";
            field.Type = TType.I32;
            field.ID = 11;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(GearSetLevel);
            oprot.WriteFieldEnd();
            if (CurrentGearSetProgression != null)
            {
                field.Name = "CurrentGearSetProgression";
                field.Type = TType.List;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                {
                    // The header's element count is taken from Count before the loop, so the
                    // number of bools written must match it.
                    oprot.WriteListBegin(new TList(TType.Bool, CurrentGearSetProgression.Count));
                    foreach (bool _iter10 in CurrentGearSetProgression)
                    {
                        oprot.WriteBool(_iter10);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            // The Stop marker ends the field sequence that Read loops over.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Produces text such as "CharacterItem(StaticId: abc, Level: 3, Shards: 12)" from only the
        /// flagged fields, with StaticId and the list also required to be non-null. With no flags
        /// set, the result is "CharacterItem()".
        /// </summary>
        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder("CharacterItem(");
            bool __first = true;
            if (StaticId != null && __isset.StaticId)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("StaticId: ");
                __sb.Append(StaticId);
            }
            if (__isset.Level)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Level: ");
                __sb.Append(Level);
            }
            if (__isset.XpForNextLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("XpForNextLevel: ");
                __sb.Append(XpForNextLevel);
            }
            if (__isset.CrewState)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CrewState: ");
                // An enum is appended as its member name, or as its number when the value has no
                // defined member.
                __sb.Append(CrewState);
            }
            if (__isset.Rarity)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Rarity: ");
                __sb.Append(Rarity);
            }
            if (__isset.MeleeSkillLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("MeleeSkillLevel: ");
                __sb.Append(MeleeSkillLevel);
            }
            if (__isset.RangedSkillLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("RangedSkillLevel: ");
                __sb.Append(RangedSkillLevel);
            }
            if (__isset.SpecialSkillLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("SpecialSkillLevel: ");
                __sb.Append(SpecialSkillLevel);
            }
            if (__isset.FactionSkillLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("FactionSkillLevel: ");
                __sb.Append(FactionSkillLevel);
            }
            if (__isset.Shards)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Shards: ");
                __sb.Append(Shards);
            }
            if (__isset.GearSetLevel)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("GearSetLevel: ");
                __sb.Append(GearSetLevel);
            }
            // Both conditions are needed: the flag can be true while the list is null, because the
            // setter raises it for a null value too.
            if (CurrentGearSetProgression != null && __isset.CurrentGearSetProgression)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CurrentGearSetProgression: ");
                __sb.Append(CurrentGearSetProgression);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
