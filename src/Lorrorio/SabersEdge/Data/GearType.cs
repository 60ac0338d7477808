/*
 * Lists gear kinds: Melee 0, Range 1 and Wearable 2; Melee is the default.
 */
using System;

namespace Lorrorio.SabersEdge.Data
{
    public enum GearType
    {
        Melee,
        Range,
        Wearable
    }
}
