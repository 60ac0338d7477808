/*
 * Lists character loot categories, from Minion 0 through Special 3.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
    public enum CharacterLootType
    {
        Minion,
        Hero,
        Event,
        Special
    }
}
