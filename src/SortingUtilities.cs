using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Custom orders for NGUI grids (UIGrid.onCustomSort).
/// </summary>
public static class SortingUtilities
{
    /// <summary>
    /// Orders the weapon type filter buttons by gear type (melee, then ranged, then wearable), and
    /// by weapon type name within a gear type. Buttons without a weapon type go last.
    /// </summary>
    public static int SortGearFilters(Transform a, Transform b)
    {
        WeaponType typeA = GetWeaponType(a);
        WeaponType typeB = GetWeaponType(b);

        if (typeA == null || typeB == null)
        {
            return (typeA == null ? 1 : 0) - (typeB == null ? 1 : 0);
        }

        int byGearType = ((int)typeA.GearType).CompareTo((int)typeB.GearType);
        if (byGearType != 0)
        {
            return byGearType;
        }

        return string.CompareOrdinal(typeA.Name, typeB.Name);
    }

    private static WeaponType GetWeaponType(Transform filter)
    {
        UIWeaponTypeFilterComponent component = filter == null ? null : filter.GetComponent<UIWeaponTypeFilterComponent>();
        return component == null ? null : component.WeaponType;
    }
}
