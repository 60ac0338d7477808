using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
    public class DailyBountiesDatabase
    {
        List<DailyBountiesData> _dailyBountiesDatas = new List<DailyBountiesData>();

        public DailyBountiesDatabase(IEnumerable<DailyBountiesData> dailyBountiesDatas)
        {
            // A null source gives an empty database.
            if (dailyBountiesDatas != null)
            {
                _dailyBountiesDatas.AddRange(dailyBountiesDatas);
            }
        }

        /// <summary>
        /// Gets the daily bounty data for a determined rank
        /// </summary>
        /// <returns>The daily bounty data for rank.</returns>
        /// <param name="rank">Rank.</param>
        public DailyBountiesData GetDailyBountiesDataForRank(int rank)
        {
            // Picks the entry with the highest RankRequirement not above rank, and ties keep the
            // earlier entry. Requirements 1, 5 and 10 at rank 7 give the 5 entry. With no
            // qualifying entry, the unseeded Aggregate throws InvalidOperationException.
            return  _dailyBountiesDatas.Where(b => b.RankRequirement <= rank).Aggregate((agg, next) => next.RankRequirement > agg.RankRequirement ? next : agg);
        }

        /// <summary>
        /// Gets the daily bounties data by id.
        /// </summary>
        /// <returns>The daily bounties data.</returns>
        /// <param name="id">Identifier.</param>
        public DailyBountiesData GetDailyBountiesData(string id)
        {
            if(id == null)
            {
                return null;
            }
            return _dailyBountiesDatas.FirstOrDefault(d => d.Id == id);
        }
    }
}
