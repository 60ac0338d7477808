using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Converts between the server's inventory and the current player's owned items. Each ServerItem
    /// holds one item: its server id, its Type (CharacterItemType, GearItemType or XpPackItemType)
    /// and, in Properties, the item as JSON (a CharacterItem, GearItem or XpPackItem, through the
    /// game's Serializer). Every character is in the inventory, locked ones too (with their shards);
    /// a gear item is one stack of a weapon type and rarity.
    /// </summary>
    public static class ServerData
    {
        public const string CharacterItemType = "character";
        public const string GearItemType = "gear";
        public const string XpPackItemType = "xppack";

        /// <summary>
        /// Makes the current player's crew, gear and XP packs those of the inventory, each item
        /// linked to its ServerItem. Characters already in the crew are updated in place, so
        /// references to them stay valid. The profile's own values (currency, daily reward and
        /// bounty state) reach the player through the OnPlayerProfileReceivedEvent that the callers
        /// send next. Items that do not parse, or of a type not listed above, are left out.
        /// </summary>
        public static void Parse(List<ServerItem> inventory, PlayerItem playerItem)
        {
            Player player = DataManager.Instance.CurrentPlayer;
            if (player == null || inventory == null)
            {
                return;
            }

            List<CharacterItem> characters = new List<CharacterItem>();
            List<GearItem> gear = new List<GearItem>();
            List<XpPackItem> xpPacks = new List<XpPackItem>();

            foreach (ServerItem serverItem in inventory)
            {
                switch (serverItem.Type)
                {
                    case CharacterItemType:
                        CharacterItem characterItem;
                        if (CharacterItem.Parse(serverItem.Properties, out characterItem))
                        {
                            ((IServerSyncable)characterItem).ServerItem = serverItem;
                            characters.Add(characterItem);
                        }
                        break;
                    case GearItemType:
                        GearItem gearItem = Serializer.JsonDecode<GearItem>(serverItem.Properties);
                        if (gearItem != null)
                        {
                            ((IServerSyncable)gearItem).ServerItem = serverItem;
                            gear.Add(gearItem);
                        }
                        break;
                    case XpPackItemType:
                        XpPackItem xpPackItem;
                        if (XpPackItem.Parse(serverItem.Properties, out xpPackItem))
                        {
                            ((IServerSyncable)xpPackItem).ServerItem = serverItem;
                            xpPacks.Add(xpPackItem);
                        }
                        break;
                    default:
                        Debug.LogWarning(string.Format("[ServerData] Inventory item {0} has an unknown type ({1}).", serverItem.Id, serverItem.Type));
                        break;
                }
            }

            player.Crew.Update(characters);
            player.EnsureEquippedInInventory();

            player.Inventory.Load(gear, xpPacks);
            Messenger.Default.Send(new OnPlayerGearChangedEvent(player));
        }

        /// <summary>
        /// The inventory entries of the given items, each under its ServerItem's id, which every item
        /// must have.
        /// </summary>
        public static IEnumerable<ServerItem> Save(IEnumerable<CharacterItem> characters, IEnumerable<GearItem> gear, IEnumerable<XpPackItem> xpPacks)
        {
            foreach (CharacterItem characterItem in characters)
            {
                yield return CreateServerItem(characterItem, CharacterItemType);
            }

            foreach (GearItem gearItem in gear)
            {
                yield return CreateServerItem(gearItem, GearItemType);
            }

            foreach (XpPackItem xpPackItem in xpPacks)
            {
                yield return CreateServerItem(xpPackItem, XpPackItemType);
            }
        }

        private static ServerItem CreateServerItem(IServerSyncable item, string type)
        {
            return new ServerItem
            {
                Id = item.ServerItem.Id,
                Type = type,
                Properties = Serializer.JsonEncode(item)
            };
        }
    }
}
