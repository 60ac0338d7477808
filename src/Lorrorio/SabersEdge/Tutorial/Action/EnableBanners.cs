/*
 * When enabled, shows or hides the world banners registered as WorldBanner, according to _enable.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableBanners : MonoBehaviour
	{
		[SerializeField]
		bool _enable = false;

		private void OnEnable()
		{
			UIWorldBannerComponent banners = RegisterComponent.GetComponent<UIWorldBannerComponent>("WorldBanner");
			// _enable is the only input. True shows the banners and false hides them, with no
			// per-banner choice.
			if (_enable)
			{
				banners.ShowBanners();

			}
			else
			{
				banners.HideBanners();

			}
		}
	}
}
