/*
 * Pairs a character static id with a shard count and moves the two through a Thrift protocol as
 * fields 1 and 2, or decodes them from JSON. It also resolves the id to a Character object on
 * demand. Setters raise __isset flags that only ToString reads; Write always emits shards and
 * emits staticId only when it is non-null.
 */
using System;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Data
{
    [Serializable]
    public class CharacterShardItem : TAbstractBase, TBase
    {

        private Character _character;

        /// <summary>
        /// Looks up the Character for StaticId through PartialHelper.GetComponent on first access
        /// and caches a non-null result. A null result is not cached, so the lookup repeats on each
        /// get until one succeeds. The cache is not tied to StaticId, so assigning a new id after a
        /// successful lookup still returns the earlier Character.
        /// </summary>
        public Character Character
        {
            get
            {
                if (_character == null)
                    _character = PartialHelper.GetComponent<Character>(StaticId);
                return _character;
            }
        }

        /// <summary>
        /// Returns false, leaving the out value null, when JsonDecode yields null; any non-null
        /// result counts as success. Unlike CharacterItem.Parse, it logs nothing on failure.
        /// </summary>
        public static bool Parse(string json, out CharacterShardItem characterShardItem)
        {
			characterShardItem = Serializer.JsonDecode<CharacterShardItem>(json);
			
			if (characterShardItem == null)
			{
				return false;
			}
			return true;
        }

        [Serializable]
        public struct Isset
        {
            public bool staticId;
            public bool shards;
        }

        private string _staticId;
        private int _shards;

        public Isset __isset;

        public string StaticId
        {
            get
            {
                return _staticId;
            }
            set
            {
                __isset.staticId = true;
                _staticId = value;
            }
        }

        public int Shards
        {
            get
            {
                return _shards;
            }
            set
            {
                __isset.shards = true;
                _shards = value;
            }
        }


        /// <summary>
        /// Reads fields 1 and 2 with type checks until the Stop field, skipping any mismatched or
        /// unknown field. Each assignment goes through a setter, so the matching flag is raised.
        /// </summary>
        public void Read(TProtocol iprot) {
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
                            Shards = iprot.ReadI32();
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
        /// Shards is written even when it was never set, so a reader receives 0 as a present value.
        /// </summary>
        public void Write(TProtocol oprot) {
            TStruct struc = new TStruct("CharacterShardItem");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (StaticId != null)
            {
                field.Name = "staticId";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(StaticId);
                oprot.WriteFieldEnd();
            }
            field.Name = "shards";
            field.Type = TType.I32;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Shards);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Produces text such as "CharacterShardItem(Shards: 4)" when only Shards was set, or
        /// "CharacterShardItem()" when nothing was.
        /// </summary>
        public override string ToString() {
            StringBuilder __sb = new StringBuilder("CharacterShardItem(");
            bool __first = true;
            if (StaticId != null && __isset.staticId)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("StaticId: ");
                __sb.Append(StaticId);
            }
            if (__isset.shards)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Shards: ");
                __sb.Append(Shards);
            }
            __sb.Append(")");
            return __sb.ToString();
        }

    }

}
