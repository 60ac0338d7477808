// Stands in for the game's server: its copy of the game data (the templates the game ships with), read from
// GameData.bytes the way the game reads it, and looked up by id here without the game's ComponentManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.GameServer
{
    /// <summary>
    /// The templates the server prices and grants from. Lookups never go through PartialHelper or the
    /// game's singletons, which belong to the game's side of the process.
    /// </summary>
    public class GameDataCatalog
    {
        public const string DataFileName = "GameData.bytes";

        private readonly GameData _data;

        public GameDataCatalog(GameData data)
        {
            _data = data ?? new GameData();
        }

        /// <summary>
        /// Reads the data file at the given path; null or empty: GameData.bytes in the Resources folder
        /// beside the game's assembly, else beside the running program.
        /// </summary>
        public static GameDataCatalog Load(string path)
        {
            string file = string.IsNullOrEmpty(path) ? DefaultPath() : path;
            if (file == null || !File.Exists(file))
            {
                throw new FileNotFoundException("The game data for the server stand-in is missing.", file ?? DataFileName);
            }

            return new GameDataCatalog(ThriftSerializer.Decode<GameData>(File.ReadAllBytes(file)));
        }

        public static string DefaultPath()
        {
            var folders = new List<string>();
            string gameFolder = Path.GetDirectoryName(typeof(GameData).Assembly.Location);
            if (!string.IsNullOrEmpty(gameFolder))
            {
                folders.Add(gameFolder);
            }
            folders.Add(AppContext.BaseDirectory);

            foreach (string folder in folders)
            {
                string candidate = Path.Combine(folder, "Resources", DataFileName);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }

            return null;
        }

        public Character GetCharacter(string id) { return Find(_data.Characters, id); }
        public LootPack GetLootPack(string id) { return Find(_data.LootPacks, id); }
        public LootPackOption GetLootPackOption(string id) { return Find(_data.LootPackOptions, id); }
        public LootTable GetLootTable(string id) { return Find(_data.LootTables, id); }
        public Reward GetReward(string id) { return Find(_data.Rewards, id); }
        public XpPack GetXpPack(string id) { return Find(_data.XpPacks, id); }
        public WeaponType GetWeaponType(string id) { return Find(_data.WeaponTypes, id); }
        public Skill GetSkill(string id) { return Find(_data.Skills, id); }
        public IAPItem GetIapItem(string id) { return Find(_data.IapItems, id); }
        public Subscription GetSubscription(string id) { return Find(_data.Subscriptions, id); }
        public Encounter GetEncounter(string id) { return Find(_data.Encounters, id); }

        public IEnumerable<Character> Characters { get { return _data.Characters ?? Enumerable.Empty<Character>(); } }
        public IEnumerable<WeaponType> WeaponTypes { get { return _data.WeaponTypes ?? Enumerable.Empty<WeaponType>(); } }
        public IEnumerable<XpPack> XpPacks { get { return _data.XpPacks ?? Enumerable.Empty<XpPack>(); } }
        public IEnumerable<IAPItem> IapItems { get { return _data.IapItems ?? Enumerable.Empty<IAPItem>(); } }
        public IEnumerable<Reward> Rewards { get { return _data.Rewards ?? Enumerable.Empty<Reward>(); } }

        /// <summary>
        /// The first bounty with that id in any day's set.
        /// </summary>
        public DailyBountyData GetDailyBounty(string id)
        {
            if (_data.DailyBountiesData == null)
            {
                return null;
            }

            return _data.DailyBountiesData
                .Where(set => set.DailyBounties != null)
                .SelectMany(set => set.DailyBounties)
                .FirstOrDefault(bounty => bounty.Id == id);
        }

        public Currency DefaultCurrency
        {
            get { return _data.GameConfiguration == null ? null : _data.GameConfiguration.DefaultCurrency; }
        }

        public StoreConfiguration StoreConfiguration
        {
            get { return _data.GameConfiguration == null ? null : Find(_data.StoreConfigurations, _data.GameConfiguration.StoreConfigurationId); }
        }

        public UpgradeConfiguration UpgradeConfiguration
        {
            get { return _data.GameConfiguration == null ? null : Find(_data.UpgradeConfigurations, _data.GameConfiguration.UpgradeConfigurationId); }
        }

        public RewardsConfiguration RewardsConfiguration
        {
            get { return _data.GameConfiguration == null ? null : Find(_data.RewardsConfigurations, _data.GameConfiguration.RewardsConfigurationId); }
        }

        public EncounterConfiguration EncounterConfiguration
        {
            get { return _data.GameConfiguration == null ? null : Find(_data.EncounterConfigurations, _data.GameConfiguration.EncounterConfigurationId); }
        }

        public GameplayConfiguration GameplayConfiguration
        {
            get { return _data.GameConfiguration == null ? null : Find(_data.GameplayConfigurations, _data.GameConfiguration.GameplayConfigurationId); }
        }

        /// <summary>
        /// The characters no encounter unlocks (the unlock configuration's CharactersIds), in data order: the crew
        /// the first encounter is fought with.
        /// </summary>
        public IEnumerable<string> FirstCrewIds
        {
            get
            {
                UnlockConfiguration unlock = _data.GameConfiguration == null ? null : Find(_data.UnlockConfigurations, _data.GameConfiguration.UnlockConfigurationId);
                return Characters.Select(character => character.Id)
                    .Where(id => unlock == null || unlock.CharactersIds == null || !unlock.CharactersIds.ContainsValue(id));
            }
        }

        /// <summary>
        /// The ids of the events' definitions that the server runs, all but the Facebook one (the configuration's
        /// FacebookEventId), which the game adds itself.
        /// </summary>
        public IEnumerable<string> ServerEventIds
        {
            get
            {
                string facebookEventId = _data.GameConfiguration == null ? null : _data.GameConfiguration.FacebookEventId;
                return (_data.EventsData ?? new List<Event>()).Select(definition => definition.Id).Where(id => id != facebookEventId);
            }
        }

        public DesignConfiguration DesignConfiguration
        {
            get { return _data.DesignConfiguration; }
        }

        /// <summary>
        /// The rank's configuration among the rewards configuration's ranks; null when there is none.
        /// </summary>
        public RankConfiguration GetRank(int rank)
        {
            RewardsConfiguration rewards = RewardsConfiguration;
            if (rewards == null || rewards.RankIds == null)
            {
                return null;
            }

            return rewards.RankIds
                .Select(id => Find(_data.RankConfigurations, id))
                .FirstOrDefault(configuration => configuration != null && configuration.Rank == rank);
        }

        /// <summary>
        /// The XP a character of that level needs to reach the next one (as the game's
        /// DesignConfiguration.GetXpForNextLevel); 0 when the level has no entry.
        /// </summary>
        public int GetXpForNextLevel(int level)
        {
            ConfigurationItem item;
            DesignConfiguration design = _data.DesignConfiguration;
            if (design == null || design.ConfigurationItems == null || !design.ConfigurationItems.TryGetValue(level + 1, out item) || item == null)
            {
                return 0;
            }

            return item.ExperienceNeeded;
        }

        /// <summary>
        /// The highest level a character may reach at the player's rank; int.MaxValue when the rank has no
        /// configuration.
        /// </summary>
        public int GetCharacterLevelCap(int rank)
        {
            RankConfiguration configuration = GetRank(rank);
            return configuration == null || configuration.CharacterLevelCap <= 0 ? int.MaxValue : configuration.CharacterLevelCap;
        }

        /// <summary>
        /// The flat doubloon cost of upgrading gear of that rarity (as the game's GearUpgradeParameters).
        /// </summary>
        public int GetGearUpgradeCost(RarityLevel rarity)
        {
            UpgradeConfiguration configuration = UpgradeConfiguration;
            if (configuration == null)
            {
                return 0;
            }

            switch (rarity)
            {
                case RarityLevel.Common: return configuration.CommonUpgradeCost;
                case RarityLevel.Uncommon: return configuration.UncommonUpgradeCost;
                case RarityLevel.Rare: return configuration.RareUpgradeCost;
                case RarityLevel.Epic: return configuration.EpicUpgradeCost;
                case RarityLevel.Legendary: return configuration.LegendaryUpgradeCost;
                default: return 0;
            }
        }

        /// <summary>
        /// The materials an upgrade of gear of that rarity takes (one point per material).
        /// </summary>
        public int GetGearUpgradePointsRequired(RarityLevel rarity)
        {
            UpgradeConfiguration configuration = UpgradeConfiguration;
            return configuration == null ? 0 : configuration.GetXpRequiredForUpgradingGear(rarity);
        }

        private static T Find<T>(IEnumerable<T> items, string id) where T : class, IComponent
        {
            if (items == null || id == null)
            {
                return null;
            }

            return items.FirstOrDefault(item => item != null && item.Id == id);
        }
    }
}
