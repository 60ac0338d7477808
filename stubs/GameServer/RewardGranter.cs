// Stands in for the game's server: hands a Reward template's contents to the player (currencies,
// characters and their shards, gear, XP packs, and draws from loot tables) and answers what was granted as
// the game's RewardItem.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class RewardGranter
    {
        /// <summary>
        /// Shards one loot table draw of a character gives (the tables weigh kinds and rarities, not
        /// amounts).
        /// </summary>
        public const int ShardsPerDraw = 1;

        private readonly GameDataCatalog _data;
        private readonly PlayerState _state;
        private readonly Random _random;

        public RewardGranter(GameDataCatalog data, PlayerState state, Random random)
        {
            _data = data;
            _state = state;
            _random = random;
        }

        /// <summary>
        /// Grants the reward and answers what the player got: the reward itself (so its currency shows)
        /// and one entry per character's shards, gear and XP packs, draws included. A null reward grants
        /// nothing.
        /// </summary>
        public RewardItem Grant(Reward reward)
        {
            RewardItem granted = NewRewardItem(reward);
            if (reward == null)
            {
                return granted;
            }

            _state.Wallet.Add(reward.Currency);

            if (reward.RewardCharacters != null)
            {
                foreach (RewardCharacter rewardCharacter in reward.RewardCharacters)
                {
                    GrantCharacter(rewardCharacter.CharacterId, rewardCharacter.ShardsQuantity, rewardCharacter.Unlock,
                        rewardCharacter.GearSetLevel, granted);
                }
            }

            if (reward.RewardGears != null)
            {
                foreach (RewardGear rewardGear in reward.RewardGears)
                {
                    GrantGear(rewardGear.WeaponTypeId, rewardGear.Rarity, granted);
                }
            }

            if (reward.RewardXpPacks != null)
            {
                foreach (RewardXpPack rewardXpPack in reward.RewardXpPacks)
                {
                    GrantXpPacks(rewardXpPack.XpPackId, Math.Max(rewardXpPack.Quantity, 1), granted);
                }
            }

            if (reward.RewardRandoms != null)
            {
                foreach (RewardRandom rewardRandom in reward.RewardRandoms)
                {
                    LootTable table = _data.GetLootTable(rewardRandom.LootTableId);
                    for (int draw = 0; draw < rewardRandom.Quantity; draw++)
                    {
                        Draw(table, granted);
                    }
                }
            }

            return granted;
        }

        /// <summary>
        /// A RewardItem of the reward (an empty one for none) with no items yet; its lists are set
        /// through the setters so that they go on the wire even when they stay empty.
        /// </summary>
        public static RewardItem NewRewardItem(Reward reward)
        {
            return new RewardItem
            {
                Reward = reward ?? new Reward(),
                CharacterShardItems = new List<CharacterShardItem>(),
                GearItems = new List<GearItem>(),
                XpPacksItems = new List<XpPackItem>()
            };
        }

        /// <summary>
        /// One draw: a loot kind and a rarity by the table's weights, then one thing of that kind and
        /// rarity (of any rarity when the data holds none of the drawn one). A table without weights
        /// draws nothing.
        /// </summary>
        private void Draw(LootTable table, RewardItem granted)
        {
            if (table == null || table.LootTypeWeights == null || table.LootTypeWeights.Count == 0)
            {
                return;
            }

            LootType lootType = Pick(table.LootTypeWeights);
            RarityLevel rarity = table.RarityWeights == null || table.RarityWeights.Count == 0 ? RarityLevel.Common : Pick(table.RarityWeights);

            switch (lootType)
            {
                case LootType.Gear:
                {
                    WeaponType weaponType = PickOne(_data.WeaponTypes.ToList());
                    if (weaponType != null)
                    {
                        GrantGear(weaponType.Id, rarity, granted);
                    }
                    break;
                }

                case LootType.CharacterShards:
                {
                    List<Character> available = _data.Characters.Where(character => character.IsAvailable).ToList();
                    List<Character> ofRarity = available.Where(character => character.Rarity == rarity).ToList();
                    Character character = PickOne(ofRarity.Count > 0 ? ofRarity : available);
                    if (character != null)
                    {
                        GrantCharacter(character.Id, ShardsPerDraw, false, 0, granted);
                    }
                    break;
                }

                case LootType.XpPack:
                {
                    List<XpPack> packs = _data.XpPacks.ToList();
                    List<XpPack> ofRarity = packs.Where(pack => pack.Rarity == rarity).ToList();
                    XpPack xpPack = PickOne(ofRarity.Count > 0 ? ofRarity : packs);
                    if (xpPack != null)
                    {
                        GrantXpPacks(xpPack.Id, 1, granted);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Adds the shards to the player's character, first making it (locked) when the player has none
        /// of it; with unlock, a locked character joins the crew, at the reward's gear set level when it
        /// names one.
        /// </summary>
        private void GrantCharacter(string characterId, int shards, bool unlock, int gearSetLevel, RewardItem granted)
        {
            Character template = _data.GetCharacter(characterId);
            if (template == null)
            {
                return;
            }

            CharacterItem item = _state.FindCharacterByStaticId(characterId);
            if (item == null)
            {
                item = CharacterFactory.NewLocked(template, _data);
                ((IServerSyncable)item).ServerItem = _state.NewServerItem();
                _state.Characters.Add(item);
            }

            item.Shards += Math.Max(shards, 0);

            if (unlock && item.CrewState == CharacterCrewState.Locked)
            {
                CharacterFactory.Unlock(item, template);
            }

            if (unlock && gearSetLevel > item.GearSetLevel)
            {
                CharacterFactory.SetGearSetLevel(item, template, gearSetLevel);
            }

            granted.CharacterShardItems.Add(new CharacterShardItem { StaticId = characterId, Shards = Math.Max(shards, 0) });
        }

        private void GrantGear(string weaponTypeId, RarityLevel rarity, RewardItem granted)
        {
            if (_data.GetWeaponType(weaponTypeId) == null)
            {
                return;
            }

            _state.AddGear(weaponTypeId, rarity, 1);
            granted.GearItems.Add(new GearItem { WeaponTypeId = weaponTypeId, Rarity = rarity, Quantity = 1 });
        }

        private void GrantXpPacks(string xpPackId, int quantity, RewardItem granted)
        {
            if (_data.GetXpPack(xpPackId) == null)
            {
                return;
            }

            _state.AddXpPacks(xpPackId, quantity);
            granted.XpPacksItems.Add(new XpPackItem { StaticId = xpPackId, Quantity = quantity });
        }

        /// <summary>
        /// A key drawn by weight, keys taken in their enum order so a seed gives the same draws.
        /// </summary>
        private T Pick<T>(Dictionary<T, double> weights) where T : struct
        {
            List<KeyValuePair<T, double>> entries = weights
                .Where(entry => entry.Value > 0)
                .OrderBy(entry => Convert.ToInt32(entry.Key))
                .ToList();
            if (entries.Count == 0)
            {
                return weights.Keys.OrderBy(key => Convert.ToInt32(key)).First();
            }

            double roll = _random.NextDouble() * entries.Sum(entry => entry.Value);
            foreach (var entry in entries)
            {
                if (roll < entry.Value)
                {
                    return entry.Key;
                }
                roll -= entry.Value;
            }

            return entries[entries.Count - 1].Key;
        }

        private T PickOne<T>(IList<T> items) where T : class
        {
            return items.Count == 0 ? null : items[_random.Next(items.Count)];
        }
    }
}
