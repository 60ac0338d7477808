/*
 * Pairs a StatsType with an integer; as a struct it is copied on assignment, and its default holds
 * AttackMelee and 0.
 */
namespace Lorrorio.SabersEdge.Data
{
    public struct DisplayStatsValue
    {
        public StatsType StatsType;
        public int Value;
    }
}
