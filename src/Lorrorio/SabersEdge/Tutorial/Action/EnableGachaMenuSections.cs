/*
 * When enabled, updates each loot pack drawer in the gacha list. A drawer whose pack id matches an
 * exception uses that exception's own settings and enable value. Every other drawer uses the
 * shared settings and _enable. UpdateDrawer does the per-drawer work, and the scroll view flag is
 * applied last.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableGachaMenuSections : MonoBehaviour
	{
		[SerializeField]
		bool _enable = false;

		[SerializeField]
		[Header("Packs")]
		LootPackDrawerInfo _packDrawerInfos;

		[SerializeField]
		List<LootPackDrawerException> _drawerExceptions;

		[Header("Other Options")]
		[SerializeField]
		bool _scrollView = false;

		public void OnEnable()
		{
			UIGatchaListComponent lootPackDrawerComponents = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");
			// If the gacha list is not registered, nothing is changed, including the scroll view.
			if (lootPackDrawerComponents == null)
			{
				return;
			}

			List<UIGatchaListSlotComponent> slots = lootPackDrawerComponents.GetLootPackDrawers();

			foreach (UIGatchaListSlotComponent drawer in slots)
			{
				// Exceptions are matched on pack id. If two exceptions share an id, only the first
				// is used.
				if (_drawerExceptions.Any(d => d.PackId == drawer.LootPack.Id))
				{
					LootPackDrawerException exception = _drawerExceptions.First(d => d.PackId == drawer.LootPack.Id);
					UpdateDrawer(drawer, exception.LootPackDrawerInfo, exception.Enable);
				}
				else
				{
					UpdateDrawer(drawer, _packDrawerInfos, _enable);
				}
			}

			// Enable or disable scroll view
			if (_scrollView)
			{
				lootPackDrawerComponents.EnableScrollView(_enable);
			}
		}

		/// <summary>
		/// Applies one enable value to the parts of a drawer that info selects. Locking is the
		/// inverse, so enable false locks the drawer.
		/// </summary>
		private void UpdateDrawer(UIGatchaListSlotComponent drawer, LootPackDrawerInfo info, bool enable)
		{
			// Enable or disable drawer
			if (info.Drawer)
			{
				drawer.SetDrawerLocked(!enable);
			}

			// Enable or disable free loot
			if (info.FreeLoot)
			{
				drawer.SetFreeLootEnabled(enable);
			}

			if (info.Options)
			{
				drawer.SetOptionsEnabled(enable);
				// All options are set first, then each listed option id is flipped. With enable
				// true and exception "a", every option except "a" is enabled.
				foreach (string optionId in info.OptionExceptionIds)
				{
					drawer.SetOptionEnabled(optionId, !enable);
				}
			}
		}

		/// <summary>
		/// A per-pack override, matched on PackId, with its own enable value and drawer settings.
		/// </summary>
		[System.Serializable]
		public struct LootPackDrawerException
		{
			public bool Enable;
			public string PackId;
			public LootPackDrawerInfo LootPackDrawerInfo;
		}

		/// <summary>
		/// Selects which parts of a drawer UpdateDrawer changes. OptionExceptionIds is read only
		/// when Options is true.
		/// </summary>
		[System.Serializable]
		public struct LootPackDrawerInfo
		{
			public bool Drawer;
			public bool FreeLoot;
			public bool Options;
			public List<string> OptionExceptionIds;
		}
	}
}
