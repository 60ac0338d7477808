/*
 * Lists rarity tiers ordered from Common 0 to Unique 5, so numeric comparison follows the listed
 * order.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
    public enum RarityLevel
    {
        Common,
        Uncommon,
        Rare,
        Epic,
        Legendary,
        Unique
    }
}
