/*
 * Lists loot categories: Normal 0, Premium 1 and Reward 2; Normal is the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum LootCategory
    {
        Normal,
        Premium,
        Reward
    }
}
