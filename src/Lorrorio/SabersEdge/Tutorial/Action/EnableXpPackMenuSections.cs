/*
 * When enabled, fetches the view registered as XpPackView. The serialized flags, the rarity list
 * and _enable are inspector settings on this component; OnEnable reads none of them.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableXpPackMenuSections : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;

		[SerializeField]
		private bool _usingPacks = false;
		[SerializeField]
		private bool _ownedPacks = false;
		[SerializeField]
		private List<RarityLevel> _ownedPackRarityExecption = null;
		[SerializeField]
		private bool _buyButton = false;
		[SerializeField]
		private bool _closeButton = false;
		[SerializeField]
		private bool _packQuantitySelectionPopupCloseButton = false;
		[SerializeField]
		private bool _packQuantitySelectionPopupRemoveButton = false;
		[SerializeField]
		private bool _packQuantitySelectionPopupConfirmButton = false;

		void OnEnable()
		{
			// The lookup result is stored in a local variable and not passed to any further call.
			UIXpPackView xpPacks = RegisterComponent.GetComponent<UIXpPackView>("XpPackView");
		}
	}
}
