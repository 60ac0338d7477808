/*
 * Gear face of a loot card. All its behaviour, including the SetGear call made by GatchaLootCard,
 * is inherited from UIBaseGearCardComponent.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class GatchaLootCardGear : UIBaseGearCardComponent
{
}
