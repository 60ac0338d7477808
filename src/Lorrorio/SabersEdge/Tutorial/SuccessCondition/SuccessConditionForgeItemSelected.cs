/*
 * Completes a step when an item is selected in the inventory list of the upgrade panel registered
 * as UpgradePanelComponent.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionForgeItemSelected : SuccessConditionBase
    {
        private void OnEnable()
        {
            UIUpgradePanelComponent upgradePanelComponent = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");
            upgradePanelComponent.InventoryList.InventoryItemSelectedEvent.AddListener(OnInventoryItemSelected);
        }

        private void OnInventoryItemSelected(UIInventoryListItemComponent item)
        {
            // The panel is looked up again by its key to remove the listener that OnEnable added,
            // so a second selection is not handled.
            UIUpgradePanelComponent upgradePanelComponent = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");
            upgradePanelComponent.InventoryList.InventoryItemSelectedEvent.RemoveListener(OnInventoryItemSelected);
            Finish();
        }
    }
}
