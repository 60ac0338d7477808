/*
 * Tests that the shipped game data loads through DataService, that ids in it resolve to the very
 * objects the service holds, that DataManager builds its lookup databases from a registered
 * service, and that unknown or null ids resolve to null. Every test calls EngineLoop.Reset before
 * it builds a service. Load is shared by the tests that only need loaded data.
 */
namespace Game.Tests.Data
{
    using System.Linq;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using UnityEngine;
    using Xunit;

    public class DataServiceTests
    {
        /// <summary>
        /// Builds a fresh service and asks it for its data. The callback writes into a nullable
        /// local, so if RetrieveData returns before the callback has run, result is still null and
        /// the Success check fails; the helper therefore needs the result reported during the call.
        /// </summary>
        private static DataService Load()
        {
            EngineLoop.Reset();
            var service = new DataService();
            DataServiceResult? result = null;
            service.RetrieveData(r => result = r);
            Assert.Equal(DataServiceResult.Success, result);
            return service;
        }

        [Fact]
        public void ShippedDataLoadsAndItsIdsResolve()
        {
            var service = Load();

            Assert.True(service.Characters.Count() >= 3);
            Assert.NotEmpty(service.TileTypes);
            Assert.NotNull(service.GameConfiguration.DefaultCurrency);

            // Assert.Same proves the lookup returns the service's own instance, not an equal copy.
            var captain = PartialHelper.GetComponent<Character>("char_captain");
            Assert.Same(service.Characters.First(c => c.Id == "char_captain"), captain);
            Assert.Equal("CHAR_Captain_Name", captain.Localization.Name);
            Assert.Equal("skill_trait_tough", captain.TraitSkills.Single().Id);
            Assert.Equal("faction_pirates", captain.Profile.Faction.Id);

            // The captain's first gear requirement must name a melee weapon type whose
            // common-rarity visual resolves by id.
            var requirement = captain.CurrentGearSet.Requirements.First();
            Assert.Equal(GearType.Melee, requirement.WeaponType.GearType);
            Assert.Equal("gearvisual_sword_common", requirement.WeaponType.GetGearVisual(RarityLevel.Common).Id);

            var heal = service.TileTypes.Single(t => t.TypeId == ETileTypeId.SPECIAL_HEAL);
            Assert.Equal("skill_heal", heal.Skill.Id);
            Assert.Equal(3, service.GameConfiguration.RewardsConfiguration.Ranks.Count);
        }

        [Fact]
        public void DataManagerFillsItsDatabasesFromTheService()
        {
            EngineLoop.Reset();
            // The service is registered before the manager is reset and loads, so LoadGameData
            // runs against this freshly built service.
            ServiceLocator.Register<IDataService>(new DataService());
            DataManager.Instance.Reset();

            // LoadGameData returns an enumerator; calling MoveNext until it returns false runs
            // every step at once, with no frame loop to drive it.
            var loading = DataManager.Instance.LoadGameData();
            while (loading.MoveNext())
            {
            }

            var manager = DataManager.Instance;
            Assert.Equal(1, manager.CharacterDatabase.GetCharacterById("char_captain").Level);
            // An id absent from the data yields null rather than an exception.
            Assert.Null(manager.CharacterDatabase.GetCharacterById("char_nobody"));
            var encounter = ServiceLocator.Get<IDataService>().Encounters.Single(e => e.Id == "encounter_main_2");
            var quest = manager.QuestDatabase.GetQuestForEncounter(encounter);
            Assert.Equal("quest_main_1", quest.Id);
            Assert.Equal("questentity_main", manager.QuestDatabase.GetQuestEntityForQuest(quest).Id);
            Assert.Equal("region_caribbean", manager.RegionDatabase.GetRegionByType(RegionType.Caribbean).Id);
            // The data has no Empire region, so the lookup yields null.
            Assert.Null(manager.RegionDatabase.GetRegionByType(RegionType.Empire));
            Assert.Equal(2, manager.LocationDatabase.LocationsForRegion(RegionType.Caribbean).Count());
            Assert.Equal("loottable_basic", manager.LootDatabase.GetLootTable("loottable_basic").Id);
            Assert.Equal(500, manager.GameConfiguration.DefaultCurrency.Doubloons);
        }

        [Fact]
        public void UnknownIdsResolveToNothing()
        {
            Load();

            Assert.Null(PartialHelper.GetComponent<Character>("char_nobody"));
            Assert.Null(PartialHelper.GetComponent<Character>(null));
            // A real character id asked for as a Skill still yields null, so a lookup is keyed by
            // type as well as id.
            Assert.Null(PartialHelper.GetComponent<Skill>("char_captain"));
            // GetList drops ids that resolve to nothing and returns the rest.
            Assert.Equal(new[] { "char_gunner" }, PartialHelper.GetList<Character>(new[] { "char_nobody", "char_gunner" }).Select(c => c.Id));
            Assert.Null(PartialHelper.GetList<Character>(null));
        }
    }
}
