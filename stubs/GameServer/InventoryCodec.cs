// Stands in for the game's server: the inventory as the game's ServerData reads and writes it. Each
// ServerItem holds one item: its server id, its Type ("character", "gear" or "xppack", as
// ServerData.CharacterItemType, GearItemType and XpPackItemType) and, in Properties, the item as JSON under
// its members' C# names (a CharacterItem, GearItem or XpPackItem).
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorrorio.GameServer
{
    public static class InventoryCodec
    {
        public const string CharacterItemType = "character";
        public const string GearItemType = "gear";
        public const string XpPackItemType = "xppack";

        /// <summary>
        /// Every character (locked ones too, with their shards), gear stack and XP pack stack.
        /// </summary>
        public static List<ServerItem> Encode(PlayerState state)
        {
            var inventory = new List<ServerItem>();
            inventory.AddRange(state.Characters.Select(item => ToServerItem(item, CharacterItemType, ToJson(item))));
            inventory.AddRange(state.Gear.Select(item => ToServerItem(item, GearItemType, ToJson(item))));
            inventory.AddRange(state.XpPacks.Select(item => ToServerItem(item, XpPackItemType, ToJson(item))));
            return inventory;
        }

        /// <summary>
        /// Takes the game's copy of an item the player holds under that server id and type; an item
        /// that does not read, or that the player does not hold, changes nothing. A stack updated to
        /// nothing leaves the inventory.
        /// </summary>
        public static void ApplyUpdate(PlayerState state, ServerItem serverItem)
        {
            JObject properties = Parse(serverItem);
            if (properties == null)
            {
                return;
            }

            switch (serverItem.Type)
            {
                case CharacterItemType:
                {
                    CharacterItem held = state.FindCharacter(serverItem.Id);
                    CharacterItem sent = ReadCharacter(properties);
                    if (held != null && (sent.StaticId == null || sent.StaticId == held.StaticId))
                    {
                        CopyCharacter(sent, held);
                    }
                    break;
                }

                case GearItemType:
                {
                    GearItem held = state.FindGear(serverItem.Id);
                    GearItem sent = ReadGear(properties);
                    if (held != null)
                    {
                        held.Quantity = sent.Quantity;
                        if (held.Quantity <= 0)
                        {
                            state.Gear.Remove(held);
                        }
                    }
                    break;
                }

                case XpPackItemType:
                {
                    XpPackItem held = state.XpPacks.FirstOrDefault(item => PlayerState.ServerIdOf(item) == serverItem.Id);
                    XpPackItem sent = ReadXpPack(properties);
                    if (held != null)
                    {
                        held.Quantity = sent.Quantity;
                        if (held.Quantity <= 0)
                        {
                            state.XpPacks.Remove(held);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds an item the game made itself, under a new server id (gear and XP packs join the stack
        /// of their kind; a character the player already has is passed over).
        /// </summary>
        public static void ApplyAddition(PlayerState state, ServerItem serverItem)
        {
            JObject properties = Parse(serverItem);
            if (properties == null)
            {
                return;
            }

            switch (serverItem.Type)
            {
                case CharacterItemType:
                {
                    CharacterItem sent = ReadCharacter(properties);
                    if (!string.IsNullOrEmpty(sent.StaticId) && state.FindCharacterByStaticId(sent.StaticId) == null)
                    {
                        ((IServerSyncable)sent).ServerItem = state.NewServerItem();
                        state.Characters.Add(sent);
                    }
                    break;
                }

                case GearItemType:
                {
                    GearItem sent = ReadGear(properties);
                    if (!string.IsNullOrEmpty(sent.WeaponTypeId) && sent.Quantity > 0)
                    {
                        state.AddGear(sent.WeaponTypeId, sent.Rarity, sent.Quantity);
                    }
                    break;
                }

                case XpPackItemType:
                {
                    XpPackItem sent = ReadXpPack(properties);
                    if (!string.IsNullOrEmpty(sent.StaticId) && sent.Quantity > 0)
                    {
                        state.AddXpPacks(sent.StaticId, sent.Quantity);
                    }
                    break;
                }
            }
        }

        public static string ToJson(CharacterItem item)
        {
            var json = new JObject
            {
                ["StaticId"] = item.StaticId,
                ["Level"] = item.Level,
                ["XpForNextLevel"] = item.XpForNextLevel,
                ["CrewState"] = (int)item.CrewState,
                ["Rarity"] = (int)item.Rarity,
                ["MeleeSkillLevel"] = item.MeleeSkillLevel,
                ["RangedSkillLevel"] = item.RangedSkillLevel,
                ["SpecialSkillLevel"] = item.SpecialSkillLevel,
                ["FactionSkillLevel"] = item.FactionSkillLevel,
                ["Shards"] = item.Shards,
                ["GearSetLevel"] = item.GearSetLevel
            };
            if (item.CurrentGearSetProgression != null)
            {
                json["CurrentGearSetProgression"] = new JArray(item.CurrentGearSetProgression.Cast<object>().ToArray());
            }
            return json.ToString(Formatting.None);
        }

        public static string ToJson(GearItem item)
        {
            return new JObject
            {
                ["WeaponTypeId"] = item.WeaponTypeId,
                ["Rarity"] = (int)item.Rarity,
                ["Quantity"] = item.Quantity
            }.ToString(Formatting.None);
        }

        public static string ToJson(XpPackItem item)
        {
            return new JObject
            {
                ["StaticId"] = item.StaticId,
                ["Quantity"] = item.Quantity
            }.ToString(Formatting.None);
        }

        private static ServerItem ToServerItem(IServerSyncable item, string type, string properties)
        {
            return new ServerItem { Id = PlayerState.ServerIdOf(item), Type = type, Properties = properties };
        }

        private static JObject Parse(ServerItem serverItem)
        {
            if (serverItem == null || string.IsNullOrEmpty(serverItem.Properties))
            {
                return null;
            }

            try
            {
                return JObject.Parse(serverItem.Properties);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static CharacterItem ReadCharacter(JObject json)
        {
            var item = new CharacterItem
            {
                StaticId = ReadString(json, "StaticId"),
                Level = ReadInt(json, "Level"),
                XpForNextLevel = ReadInt(json, "XpForNextLevel"),
                CrewState = ReadEnum<CharacterCrewState>(json, "CrewState"),
                Rarity = ReadEnum<RarityLevel>(json, "Rarity"),
                MeleeSkillLevel = ReadInt(json, "MeleeSkillLevel"),
                RangedSkillLevel = ReadInt(json, "RangedSkillLevel"),
                SpecialSkillLevel = ReadInt(json, "SpecialSkillLevel"),
                FactionSkillLevel = ReadInt(json, "FactionSkillLevel"),
                Shards = ReadInt(json, "Shards"),
                GearSetLevel = ReadInt(json, "GearSetLevel")
            };

            JArray progression = Get(json, "CurrentGearSetProgression") as JArray;
            item.CurrentGearSetProgression = progression == null
                ? null
                : progression.Select(value => value.Type == JTokenType.Boolean && (bool)value).ToList();
            return item;
        }

        private static GearItem ReadGear(JObject json)
        {
            return new GearItem
            {
                WeaponTypeId = ReadString(json, "WeaponTypeId"),
                Rarity = ReadEnum<RarityLevel>(json, "Rarity"),
                Quantity = ReadInt(json, "Quantity")
            };
        }

        private static XpPackItem ReadXpPack(JObject json)
        {
            return new XpPackItem
            {
                StaticId = ReadString(json, "StaticId"),
                Quantity = ReadInt(json, "Quantity")
            };
        }

        private static void CopyCharacter(CharacterItem from, CharacterItem to)
        {
            to.Level = from.Level;
            to.XpForNextLevel = from.XpForNextLevel;
            to.CrewState = from.CrewState;
            to.Rarity = from.Rarity;
            to.MeleeSkillLevel = from.MeleeSkillLevel;
            to.RangedSkillLevel = from.RangedSkillLevel;
            to.SpecialSkillLevel = from.SpecialSkillLevel;
            to.FactionSkillLevel = from.FactionSkillLevel;
            to.Shards = from.Shards;
            to.GearSetLevel = from.GearSetLevel;
            to.CurrentGearSetProgression = from.CurrentGearSetProgression;
        }

        /// <summary>
        /// The member of that name, whatever the case of the JSON's names.
        /// </summary>
        private static JToken Get(JObject json, string name)
        {
            return json.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }

        private static string ReadString(JObject json, string name)
        {
            JToken value = Get(json, name);
            return value == null || value.Type == JTokenType.Null ? null : (string)value;
        }

        private static int ReadInt(JObject json, string name)
        {
            JToken value = Get(json, name);
            return value != null && (value.Type == JTokenType.Integer || value.Type == JTokenType.Float) ? (int)value : 0;
        }

        /// <summary>
        /// An enum written as its number or its name.
        /// </summary>
        private static T ReadEnum<T>(JObject json, string name) where T : struct
        {
            JToken value = Get(json, name);
            if (value == null)
            {
                return default(T);
            }

            if (value.Type == JTokenType.Integer)
            {
                return (T)Enum.ToObject(typeof(T), (int)value);
            }

            T parsed;
            return value.Type == JTokenType.String && Enum.TryParse((string)value, true, out parsed) ? parsed : default(T);
        }
    }
}
