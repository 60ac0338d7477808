/*
 * Contract for a loot card: hide its back, expose its transform, report dismissal, and claim the
 * loot.
 */
using UnityEngine;

public interface ILootCardComponent
{
    void HideCardBack();
    Transform GetTransform();
    bool IsDismissed();
    void LootClaimProcess();
}
