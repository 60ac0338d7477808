/*
 * Leaderboard row view holding a settable PlayerRanking.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public interface ILeaderboardItemView
    {
        PlayerRanking PlayerRanking { get; set; }
    }
}
