/*
 * Loads the game data from its resource, keeps it as the single source behind every property, and
 * then registers its templates. Properties read _data on each call, so they show the new data once
 * RetrieveData succeeds.
 */
namespace Lorrorio.SabersEdge.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Serialization;
    using UnityEngine;

    /// <summary>
    /// Reads the game data that ships with the game (Resources/GameData, Thrift binary) and registers every
    /// template in the ComponentManager, so that ids resolve through PartialHelper.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Resources.Load takes the asset path without its file extension, relative to a Resources
        /// folder.
        /// </summary>
        public const string DataResource = "GameData";

        /// <summary>
        /// Until a load succeeds, every property returns what a freshly constructed GameData holds.
        /// </summary>
        private GameData _data = new GameData();

        public DesignConfiguration DesignConfiguration { get { return _data.DesignConfiguration; } }
        public GameConfiguration GameConfiguration { get { return _data.GameConfiguration; } }
        public IEnumerable<Character> Characters { get { return _data.Characters; } }
        public IEnumerable<ScenarioType> ScenarioTypes { get { return _data.ScenarioTypes; } }
        public IEnumerable<Encounter> Encounters { get { return _data.Encounters; } }
        public IEnumerable<Enemy> Enemies { get { return _data.Enemies; } }
        public IEnumerable<Faction> Factions { get { return _data.Factions; } }
        public IEnumerable<GearVisual> GearVisuals { get { return _data.GearVisuals; } }
        public IEnumerable<IAPItem> IAPItems { get { return _data.IapItems; } }
        public IEnumerable<IAPVisual> IAPVisuals { get { return _data.IapVisuals; } }
        public IEnumerable<Location> Locations { get { return _data.Locations; } }
        public IEnumerable<LootPack> LootPacks { get { return _data.LootPacks; } }
        public IEnumerable<LootTable> LootTables { get { return _data.LootTables; } }
        public IEnumerable<Quest> Quests { get { return _data.Quests; } }
        public IEnumerable<QuestEntityData> QuestEntitiesData { get { return _data.QuestEntitiesData; } }
        public IEnumerable<Region> Regions { get { return _data.Regions; } }
        public IEnumerable<SpecialType> SpecialTypes { get { return _data.SpecialTypes; } }
        public IEnumerable<TileType> TileTypes { get { return _data.TileTypes; } }
        public IEnumerable<WeaponType> WeaponTypes { get { return _data.WeaponTypes; } }
        public IEnumerable<AchievementData> AchievementsData { get { return _data.AchievementsData; } }
        public IEnumerable<Reward> Rewards { get { return _data.Rewards; } }
        public IEnumerable<DailyBountiesData> DailyBountiesData { get { return _data.DailyBountiesData; } }
        public IEnumerable<PowerRegulator> PowerRegulators { get { return _data.PowerRegulators; } }
        public IEnumerable<RandomEncounterDialogue> RandomEncounterDialogues { get { return _data.RandomEncounterDialogues; } }
        public IEnumerable<XpPack> XpPacks { get { return _data.XpPacks; } }
        public IEnumerable<StatsTypeInfo> StatsTypeInfos { get { return _data.StatsTypeInfos; } }
        public IEnumerable<GridConfiguration> GridConfigurations { get { return _data.GridConfigurations; } }
        public IEnumerable<PrefightTip> PrefightTips { get { return _data.PrefightTips; } }
        public LoadingTips LoadingTips { get { return _data.LoadingTips; } }

        /// <summary>
        /// Completes at once: Failure when the data is missing or does not decode, and the collections stay
        /// as they were.
        /// </summary>
        public void RetrieveData(Action<DataServiceResult> onComplete)
        {
            // A missing asset and one that is not a TextAsset both give null here.
            var asset = Resources.Load<TextAsset>(DataResource);
            if (asset == null)
            {
                Debug.LogError("[DataService] No game data found: " + DataResource);
                onComplete(DataServiceResult.Failure);
                return;
            }

            GameData data;
            try
            {
                // Only DecodeFailedException is caught, so any other exception thrown while
                // decoding reaches the caller and onComplete is not called.
                data = ThriftSerializer.Decode<GameData>(asset.bytes);
            }
            catch (DecodeFailedException e)
            {
                Debug.LogError("[DataService] Game data does not decode: " + e.Message);
                onComplete(DataServiceResult.Failure);
                return;
            }

            // _data is replaced only after the decode succeeded, so a failure keeps the earlier
            // data.
            _data = data;
            // Registration comes before the callback, so code run on Success can already resolve
            // ids.
            RegisterComponents();
            onComplete(DataServiceResult.Success);
        }

        /// <summary>
        /// Every template of every collection goes to the ComponentManager under its id, and so do
        /// the daily bounty kinds that the bounties name.
        /// </summary>
        private void RegisterComponents()
        {
            // The registry is the shared ComponentManager singleton, not one owned by this
            // service.
            var manager = SingletonBehaviour<ComponentManager>.Instance;
            foreach (var bountyType in DailyBountyTypes.All)
            {
                manager.RegisterComponent(bountyType);
            }

            // Reflection walks all public properties of GameData, so a property added to GameData
            // is registered with no change here.
            foreach (var property in typeof(GameData).GetProperties())
            {
                var value = property.GetValue(_data);
                // A collection is walked item by item, and a single value is wrapped in a one-item
                // array. A null property gives an array holding null, which the IComponent test
                // then skips. A string is itself an IEnumerable and gives chars, which are skipped
                // too.
                var components = value as IEnumerable ?? new[] { value };
                foreach (var item in components)
                {
                    // Items that are not IComponent are skipped. A value that is a collection has
                    // only its items registered, never the collection itself.
                    var component = item as IComponent;
                    if (component != null)
                    {
                        manager.RegisterComponent(component);
                    }
                }
            }
        }
    }
}
