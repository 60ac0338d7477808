/*
 * When enabled, applies _enable to selected parts of the forge panel: filters, gear grid items,
 * material slots and the inventory scroll view. It can also reset the scroll view position. The
 * gear grid is fetched separately under the name ForgeGrid, and exceptions in it receive the
 * opposite value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableForgeMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[Header("Sections")]
		[SerializeField]
		private bool _filters = false;
		[SerializeField]
		private bool _gearGrid = false;
		[SerializeField]
		private List<int> _gearGridIndexesExceptions = null;
		[SerializeField]
		private bool _gearScrollView = false;
		[SerializeField]
		private bool _materials = false;

		/// <summary>
		/// The reset runs whenever this flag is set, whatever the value of _enable.
		/// </summary>
		[Header("Other actions")]
		[SerializeField]
		private bool _repostionScrollView = false;

		public void OnEnable()
		{
			UIUpgradePanelComponent forge = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");

			// Enable or disable filters
			if (_filters)
			{
				forge.SetAllFilterEnable(_enable);
			}

			// Enable or disable gearGrid
			if (_gearGrid)
			{
				UIGrid grid = RegisterComponent.GetComponent<UIGrid>("ForgeGrid");

				// Every grid item is first set to _enable, then each exception index is flipped.
				// With _enable false and exceptions {0}, only item 0 stays selectable.
				for (int i = 0; i < grid.GetChildList().size; i++)
				{
					UIInventoryListItemComponent listItem = grid.GetChild(i).GetComponent<UIInventoryListItemComponent>();
					listItem.CanSelect = _enable;
				}

				foreach (int i in _gearGridIndexesExceptions)
				{
					grid.GetChild(i).GetComponent<UIInventoryListItemComponent>().CanSelect = !_enable;
				}
			}

			// Enable or disable materials
			if (_materials)
			{
				foreach (UIUpgradeMaterialSlotComponent materialSlot in forge.MaterialSlots)
				{
					materialSlot.SetMaterialInputEnabled(_enable);
				}

				// The target slot is only changed while it holds a material item.
				if (forge.TargetSlot.MaterialItem != null)
				{
					forge.TargetSlot.SetMaterialInputEnabled(_enable);
				}
			}

			// Enable or disable inventory scrollview
			if (_gearScrollView)
			{
				forge.InventoryList.GetComponentInChildren<UIScrollView>().enabled = _enable;
			}

			// Reset inventory scroll view position
			if (_repostionScrollView)
			{
				forge.InventoryList.GetComponentInChildren<UIScrollView>().ResetPosition();
			}
		}
	}
}
