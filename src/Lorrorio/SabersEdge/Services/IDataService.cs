/*
 * Exposes configuration and game design data through read-only properties, plus RetrieveData,
 * which reports a DataServiceResult to its callback. Two configuration objects and LoadingTips are
 * single values; every other property is an IEnumerable. IEnumerable offers no count or index, so
 * a caller needing either must enumerate the sequence.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    public interface IDataService
    {
        /// <summary>
        /// These two are single objects, unlike the sequence properties that follow.
        /// </summary>
        DesignConfiguration DesignConfiguration { get; }
        GameConfiguration GameConfiguration { get; }
        IEnumerable<Character> Characters { get; }
        IEnumerable<ScenarioType> ScenarioTypes { get; }
        IEnumerable<Encounter> Encounters { get; }
        IEnumerable<Enemy> Enemies { get; }
        IEnumerable<Faction> Factions { get; }
        IEnumerable<GearVisual> GearVisuals { get; }
        IEnumerable<IAPItem> IAPItems { get; }
        IEnumerable<IAPVisual> IAPVisuals { get; }
        IEnumerable<Location> Locations { get; }
        IEnumerable<LootPack> LootPacks { get; }
        IEnumerable<LootTable> LootTables { get; }
        IEnumerable<Quest> Quests { get; }
        IEnumerable<QuestEntityData> QuestEntitiesData { get; }

        IEnumerable<Region> Regions { get; }

        IEnumerable<SpecialType> SpecialTypes { get; }
        IEnumerable<TileType> TileTypes { get; }
        IEnumerable<WeaponType> WeaponTypes { get; }
        
        IEnumerable<AchievementData> AchievementsData { get; }

        IEnumerable<Reward> Rewards { get; }
        IEnumerable<DailyBountiesData> DailyBountiesData { get; }
        IEnumerable<PowerRegulator> PowerRegulators { get; }

        IEnumerable<RandomEncounterDialogue> RandomEncounterDialogues { get; }
        IEnumerable<XpPack> XpPacks { get; }
        IEnumerable<StatsTypeInfo> StatsTypeInfos { get; }

        IEnumerable<GridConfiguration> GridConfigurations { get; }
        IEnumerable<PrefightTip> PrefightTips { get; }
        /// <summary>
        /// LoadingTips is one object, while PrefightTips above is a sequence.
        /// </summary>
        LoadingTips LoadingTips { get; }

        /// <summary>
        /// The only method here; it takes no input and reports Success or Failure through
        /// onComplete.
        /// </summary>
        void RetrieveData(Action<DataServiceResult> onComplete);
    }
}
