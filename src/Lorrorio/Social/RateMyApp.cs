/*
 * Opens the store page for the current build: it picks the URL format for Google Play, Amazon or
 * iOS from BuildInfo and fills it with the bundle id, or with the Apple id for iOS.
 */
using UnityEngine;

using Lorrorio.Unity.BuildTools;

namespace Lorrorio.Social
{
	public static class RateMyApp
	{
		public static void ShowUI()
		{
			string bundleId = BuildInfo.BundleBuildIdentifier;
			string urlString = string.Empty;

			if (BuildInfo.AppStoreId == StoreId.GooglePlay)
			{
				urlString = string.Format(BuildInfo.ServiceProductStoreGooglePlayUrl, bundleId);
			}
			else if (BuildInfo.AppStoreId == StoreId.Amazon)
			{
				urlString= string.Format(BuildInfo.ServiceProductStoreAmazonPlayUrl, bundleId);
			}
			else if (BuildInfo.AppStoreId == StoreId.iOS)
			{
				urlString= string.Format(BuildInfo.ServiceProductStoreIOSPlayUrl, BuildInfo.AppleId);
			}

			// Only open the URL if we have one.
			if (!string.IsNullOrEmpty(bundleId) && !string.IsNullOrEmpty(urlString))
			{
				// Nothing opens for any other store; a blank bundle id also blocks iOS, even
				// though its URL uses AppleId.
				Application.OpenURL(urlString);
			}
		}
	}
}
