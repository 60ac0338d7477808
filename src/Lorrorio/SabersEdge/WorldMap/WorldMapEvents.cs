/*
 * Declares typed UnityEvent subclasses so that world-map UI components can publish filter changes,
 * material-slot, weapon, inventory and card clicks, each with the payload listeners need.
 */
using UnityEngine.Events;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WeaponTypeFilteredEvent : UnityEvent<WeaponType> {}
    public class RarityFilteredEvent : UnityEvent<RarityLevel> {}

    public class MaterialSlotUpdatedEvent : UnityEvent<UIUpgradeMaterialSlotComponent> {}
    public class MaterialSlotClickedEvent : UnityEvent<UIUpgradeMaterialSlotComponent> {}
    public class WeaponItemClickedEvent : UnityEvent<UIWeaponTypeListItemComponent> { }
    public class InventoryItemSelectedEvent : UnityEvent<UIInventoryListItemComponent> { }

	/// <summary>
	/// The bool travels with the selected character as a second argument to every listener.
	/// </summary>
	public class InspectionCharacterCardSelectedEvent : UnityEvent<Lorrorio.SabersEdge.Data.Character, bool> { }

	public class PrefightCharacterCardClickedEvent : UnityEvent<Lorrorio.SabersEdge.Data.Character> {}
}
