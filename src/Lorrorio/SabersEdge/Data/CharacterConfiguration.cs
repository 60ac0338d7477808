/*
 * Holds the character-wide tuning values (a speed cap, a minimum speed ratio, seven power
 * modifiers and a list of rarity-level ids) and moves them to and from a Thrift protocol. Each
 * property setter raises a matching flag in __isset, so Read marks the fields it found and
 * ToString later shows only those. Write does not consult the flags: it emits the two reference
 * fields when they are non-null and all numeric fields unconditionally. RarityLevels turns the
 * stored ids into configuration objects on first use and caches them, and
 * GetRarityLevelPowerModifier searches that cached list.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// On the wire the layout is field id 1 plus ids 13 through 22; Read has no case for ids 2 to
    /// 12, so they fall to its default skip.
    /// </summary>
    [Serializable]
    public class CharacterConfiguration : TAbstractBase, TBase, IComponent
    {
        private CombatStats _maxStats;
        private Currency _increaseMaxLevelCost;
        private List<RarityLevelConfiguration> _rarityLevels;

        public CharacterConfiguration()
        {
        }

        /// <summary>
        /// Returns the ModifierPOW of the first entry in RarityLevels whose RarityLevel equals the
        /// argument, or 1 when no entry matches. For example, with entries for two rarities, asking
        /// for a third returns 1.0. Because it reads through RarityLevels, the first call also
        /// builds the rarity cache.
        /// </summary>
        public double GetRarityLevelPowerModifier(RarityLevel rarity)
        {
            RarityLevelConfiguration round = RarityLevels.Find(r => r.RarityLevel == rarity);
            if (round != null)
            {
                return round.ModifierPOW;
            }

            // The fallback of 1 leaves a value unchanged if the caller multiplies by it, so a
            // rarity with no configuration entry has no effect on power.
            return 1;
        }

        /// <summary>
        /// Lazily built view of RarityLevelIds. The first get hands the ids to
        /// PartialHelper.GetList and keeps the result in _rarityLevels. Later reads return that
        /// stored list, so replacing RarityLevelIds afterwards, including through Read, does not
        /// change what this property returns for this instance.
        /// </summary>
        public List<RarityLevelConfiguration> RarityLevels
        {
            get
            {
                // The cache counts as empty only while the field is null; if GetList returns null,
                // the lookup runs again on the next get.
                if (_rarityLevels == null)
                    _rarityLevels = PartialHelper.GetList<RarityLevelConfiguration>(RarityLevelIds);

                return _rarityLevels;
            }
        }

        /// <summary>
        /// One flag per serialized field. Being a struct, all flags start false in a new instance.
        /// A setter turns its flag on, and nothing in this class turns one off.
        /// </summary>
        [Serializable]
        public struct Isset
        {
            public bool id;
            public bool rarityLevelIds;
            public bool characterSpeedMax;
            public bool characterMinSpeedRatio;
            public bool totalPowModifierAttacks;
            public bool totalPowModifierDefenses;
            public bool totalPowModifierSpeed;
            public bool totalPowModifierCritical;
            public bool totalPowModifierResistance;
            public bool totalPowModifierTraits;
            public bool totalPowModifierSkills;
        }

        /// <summary>
        /// Backing storage for the serialized fields; the numeric ones stay at zero until a setter
        /// or Read assigns them.
        /// </summary>
        private string _id;
        private List<string> _rarityLevelIds;
        private int _characterSpeedMax;
        private double _characterMinSpeedRatio;
        private double _totalPowModifierAttacks;
        private double _totalPowModifierDefenses;
        private double _totalPowModifierSpeed;
        private double _totalPowModifierCritical;
        private double _totalPowModifierResistance;
        private double _totalPowModifierTraits;
        private double _totalPowModifierSkills;
        
        /// <summary>
        /// Public mutable struct field: copying __isset into a local and changing the copy does not
        /// affect this instance's flags.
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
                // The flag is raised before the assignment even when value is null. A null Id
                // therefore counts as set, yet Write and ToString still leave it out because they
                // also test for null.
                __isset.id = true;
                _id = value;
            }
        }

        public List<string> RarityLevelIds
        {
            get
            {
                return _rarityLevelIds;
            }
            set
            {
                __isset.rarityLevelIds = true;
                _rarityLevelIds = value;
            }
        }

        public int CharacterSpeedMax
        {
            get
            {
                return _characterSpeedMax;
            }
            set
            {
                __isset.characterSpeedMax = true;
                _characterSpeedMax = value;
            }
        }

        public double CharacterMinSpeedRatio
        {
            get
            {
                return _characterMinSpeedRatio;
            }
            set
            {
                __isset.characterMinSpeedRatio = true;
                _characterMinSpeedRatio = value;
            }
        }

        public double TotalPowModifierAttacks
        {
            get
            {
                return _totalPowModifierAttacks;
            }
            set
            {
                __isset.totalPowModifierAttacks = true;
                _totalPowModifierAttacks = value;
            }
        }

        public double TotalPowModifierDefenses
        {
            get
            {
                return _totalPowModifierDefenses;
            }
            set
            {
                __isset.totalPowModifierDefenses = true;
                _totalPowModifierDefenses = value;
            }
        }

        public double TotalPowModifierSpeed
        {
            get
            {
                return _totalPowModifierSpeed;
            }
            set
            {
                __isset.totalPowModifierSpeed = true;
                _totalPowModifierSpeed = value;
            }
        }

        public double TotalPowModifierCritical
        {
            get
            {
                return _totalPowModifierCritical;
            }
            set
            {
                __isset.totalPowModifierCritical = true;
                _totalPowModifierCritical = value;
            }
        }

        public double TotalPowModifierResistance
        {
            get
            {
                return _totalPowModifierResistance;
            }
            set
            {
                __isset.totalPowModifierResistance = true;
                _totalPowModifierResistance = value;
            }
        }

        public double TotalPowModifierTraits
        {
            get
            {
                return _totalPowModifierTraits;
            }
            set
            {
                __isset.totalPowModifierTraits = true;
                _totalPowModifierTraits = value;
            }
        }

        public double TotalPowModifierSkills
        {
            get
            {
                return _totalPowModifierSkills;
            }
            set
            {
                __isset.totalPowModifierSkills = true;
                _totalPowModifierSkills = value;
            }
        }


        /// <summary>
        /// Reads one struct until the Stop field. Each known id is accepted only with its expected
        /// wire type; a field with a mismatched type or an unknown id is skipped whole through
        /// TProtocolUtil.Skip. Assigning through the properties raises the matching __isset flags,
        /// and fields absent from the input keep their previous values.
        /// </summary>
        public void Read(TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                // The Stop marker ends the field sequence, and ReadFieldEnd is not called for it.
                if (field.Type == TType.Stop)
                { 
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
                    case 13:
                        if (field.Type == TType.List) {
                            {
                                // Each read of field 13 installs a fresh list, so elements are
                                // never merged with earlier contents, and the setter raises the
                                // flag even when the incoming list is empty.
                                RarityLevelIds = new List<string>();
                                TList _list13 = iprot.ReadListBegin();
                                // Reads exactly the element count announced by ReadListBegin, each
                                // element as a string, and then closes the list with ReadListEnd.
                                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                                {
                                    string _elem15;
                                    _elem15 = iprot.ReadString();
                                    RarityLevelIds.Add(_elem15);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.I32) {
                            CharacterSpeedMax = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.Double) {
                            CharacterMinSpeedRatio = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 16:
                        if (field.Type == TType.Double) {
                            TotalPowModifierAttacks = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 17:
                        if (field.Type == TType.Double) {
                            TotalPowModifierDefenses = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 18:
                        if (field.Type == TType.Double) {
                            TotalPowModifierSpeed = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 19:
                        if (field.Type == TType.Double) {
                            TotalPowModifierCritical = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 20:
                        if (field.Type == TType.Double) {
                            TotalPowModifierResistance = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 21:
                        if (field.Type == TType.Double) {
                            TotalPowModifierTraits = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 22:
                        if (field.Type == TType.Double) {
                            TotalPowModifierSkills = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Every other id lands here, including ids 2 through 12 and anything above 22.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Called after every non-Stop field, including skipped ones, so each
                // ReadFieldBegin has a matching end.
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Writes fields in id order: 1, 13, then 14 to 22. Id and RarityLevelIds are left out when
        /// null. Every numeric field is written whatever its __isset flag says, so a value that was
        /// never set goes out as 0 and a reader sees it as present. The single TField object is
        /// reused, so each block must assign Name, Type and ID before WriteFieldBegin.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("CharacterConfiguration");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (Id != null)
            {
                field.Name = "id";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Id);
                oprot.WriteFieldEnd();
            }
            if (RarityLevelIds != null)
            {
                field.Name = "rarityLevelIds";
                field.Type = TType.List;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                {
                    // The list header carries the element type and the count, and the count is
                    // taken before iteration. The number of strings that follow must equal that
                    // count.
                    oprot.WriteListBegin(new TList(TType.String, RarityLevelIds.Count));
                    foreach (string _iter20 in RarityLevelIds)
                    {
                        oprot.WriteString(_iter20);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            field.Name = "characterSpeedMax";
            field.Type = TType.I32;
            field.ID = 14;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(CharacterSpeedMax);
            oprot.WriteFieldEnd();
            field.Name = "characterMinSpeedRatio";
            field.Type = TType.Double;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(CharacterMinSpeedRatio);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierAttacks";
            field.Type = TType.Double;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierAttacks);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierDefenses";
            field.Type = TType.Double;
            field.ID = 17;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierDefenses);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierSpeed";
            field.Type = TType.Double;
            field.ID = 18;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierSpeed);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierCritical";
            field.Type = TType.Double;
            field.ID = 19;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierCritical);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierResistance";
            field.Type = TType.Double;
            field.ID = 20;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierResistance);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierTraits";
            field.Type = TType.Double;
            field.ID = 21;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierTraits);
            oprot.WriteFieldEnd();
            field.Name = "totalPowModifierSkills";
            field.Type = TType.Double;
            field.ID = 22;
            oprot.WriteFieldBegin(field);
            oprot.WriteDouble(TotalPowModifierSkills);
            oprot.WriteFieldEnd();
            // The Stop marker is what ends Read's loop; without it a reader would keep consuming
            // fields past this struct.
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Builds text such as "CharacterConfiguration(CharacterSpeedMax: 5,
        /// TotalPowModifierSkills: 1.5)" from only the fields whose __isset flag is set; Id and
        /// RarityLevelIds must also be non-null. Doubles go through StringBuilder.Append, so they
        /// are formatted with the current culture. With no flags set, the result is
        /// "CharacterConfiguration()".
        /// </summary>
        public override string ToString()
        {
            StringBuilder __sb = new StringBuilder("CharacterConfiguration(");
            bool __first = true;
            if (Id != null && __isset.id)
            {
                // __first suppresses the separator before the first included field; each later
                // field is preceded by ", ".
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Id: ");
                __sb.Append(Id);
            }
            if (RarityLevelIds != null && __isset.rarityLevelIds)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("RarityLevelIds: ");
                __sb.Append(RarityLevelIds);
            }
            if (__isset.characterSpeedMax)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CharacterSpeedMax: ");
                __sb.Append(CharacterSpeedMax);
            }
            if (__isset.characterMinSpeedRatio)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CharacterMinSpeedRatio: ");
                __sb.Append(CharacterMinSpeedRatio);
            }
            if (__isset.totalPowModifierAttacks)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierAttacks: ");
                __sb.Append(TotalPowModifierAttacks);
            }
            if (__isset.totalPowModifierDefenses)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierDefenses: ");
                __sb.Append(TotalPowModifierDefenses);
            }
            if (__isset.totalPowModifierSpeed)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierSpeed: ");
                __sb.Append(TotalPowModifierSpeed);
            }
            if (__isset.totalPowModifierCritical)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierCritical: ");
                __sb.Append(TotalPowModifierCritical);
            }
            if (__isset.totalPowModifierResistance)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierResistance: ");
                __sb.Append(TotalPowModifierResistance);
            }
            if (__isset.totalPowModifierTraits)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierTraits: ");
                __sb.Append(TotalPowModifierTraits);
            }
            if (__isset.totalPowModifierSkills)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("TotalPowModifierSkills: ");
                __sb.Append(TotalPowModifierSkills);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
