// Stands in for the game's server: the few values a real server keeps in its own configuration and the game
// data does not hold. Plain values, no balancing; tests may change them.
using System;
using System.Collections.Generic;

namespace Lorrorio.GameServer
{
    public class ServerSettings
    {
        public ServerSettings(IEnumerable<string> startingCharacterIds)
        {
            FreeLootInterval = TimeSpan.FromHours(24);
            EnergyRefillStoneCost = 10;
            ServicesEnabled = true;
            DailyRewardIds = new List<string>();
            StartingCharacterIds = new List<string>(startingCharacterIds);
        }

        /// <summary>
        /// How long after a free claim a loot pack's special option is free again.
        /// </summary>
        public TimeSpan FreeLootInterval { get; set; }

        /// <summary>
        /// Doubloons one stone buys; 0: the store configuration's round value (ConvertNeededRoundValue),
        /// the unit the game rounds a shortfall up to.
        /// </summary>
        public int DoubloonsPerStone { get; set; }

        /// <summary>
        /// Stones an energy refill costs (the refill gives the store configuration's EnergyRefillValue).
        /// </summary>
        public int EnergyRefillStoneCost { get; set; }

        /// <summary>
        /// The daily reward of each day of a streak (reward template ids, day 1 first); the streak starts
        /// over after the last. Empty: the reward templates whose id begins with "DailyReward", in id
        /// order.
        /// </summary>
        public List<string> DailyRewardIds { get; private set; }

        /// <summary>
        /// Characters (template ids) a new player starts with, in the fight; by default the game data's crew
        /// for the first encounter (GameDataCatalog.FirstCrewIds).
        /// </summary>
        public List<string> StartingCharacterIds { get; private set; }

        /// <summary>
        /// The kill switch: false takes the services (purchases, saves) down for maintenance.
        /// </summary>
        public bool ServicesEnabled { get; set; }

        /// <summary>
        /// Versions of the game (app version id, e.g. "1.0.0") that must update; null: none must.
        /// </summary>
        public Func<string, string, bool> MandatoryUpdate { get; set; }
    }
}
