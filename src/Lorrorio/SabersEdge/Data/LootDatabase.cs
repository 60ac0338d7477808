/*
 * Holds loot tables and loot packs copied into lists at construction, with the packs sorted by
 * grid index. Tables are found by id with a linear search, and the current player's packs are read
 * through the singleton time and data managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class LootDatabase
    {
        private List<LootTable> _lootTables;
        private List<LootPack>  _lootPacks;

        public LootDatabase(IEnumerable<LootTable> lootTables, IEnumerable<LootPack> lootPacks)
        {
            _lootTables = lootTables.ToList();
            // OrderBy is stable, so packs with equal GridIndex keep their input order.
            _lootPacks  = lootPacks.OrderBy(pack => pack.GridIndex).ToList();
        }

        public IEnumerable<LootTable> LootTables
        {
            get
            {
                return _lootTables;
            }
        }

        public IEnumerable<LootPack> LootPacks
        {
            get
            {
                return _lootPacks;
            }
        }

        public LootTable GetLootTable(string lootTableId)
        {
            // Ids are compared with ordinal, case-sensitive equality; duplicates yield the first
            // match, and no match yields null.
            return _lootTables.FirstOrDefault(lt => lt.Id == lootTableId);
        }

        public IEnumerable<LootPack> GetCurrentPlayerLootPacks()
        {
            double timeSinceLastLoot     = (TimeTracker.Instance.ServerTime - DataManager.Instance.CurrentPlayer.Tracking.LastLootTime).TotalHours;
            bool   playerGetsMore        = timeSinceLastLoot >= DataManager.Instance.GameConfiguration.RewardsConfiguration.LootIdleHoursThreshold &&
                                           DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(3);

            // Returns the full grid-ordered pack list, the same for every player.
            return LootPacks;
        }
    }
}
