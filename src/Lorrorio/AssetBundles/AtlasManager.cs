using System.Collections;
using Lorrorio.ContentManager;
using UnityEngine;

namespace Lorrorio.AssetBundles
{
	/// <summary>
	/// Picks the texture size of the UI atlases for the device and has the atlases ready before a
	/// scene that uses them loads.
	/// </summary>
	public class AtlasManager : IndestructibleSingletonBehaviour<AtlasManager>
	{
		/// <summary>
		/// Screens whose shorter side has at least this many pixels get the HD atlases.
		/// </summary>
		private const int kHDMinScreenSide = 1080;

		public static bool DeviceUsesHDTextures
		{
			get { return Mathf.Min(Screen.width, Screen.height) >= kHDMinScreenSide; }
		}

		/// <summary>
		/// Loads the UI bundle, which holds the atlases in the size the content was downloaded for;
		/// ends at once when it is already loaded.
		/// </summary>
		public IEnumerator PrepareUI()
		{
			if (AssetBundleManager.Instance.IsBundleLoaded(BundleDependencies.UI))
			{
				yield break;
			}

			IEnumerator load = AssetBundleManager.Instance.LoadAssetBundle(BundleDependencies.UI);
			while (load.MoveNext())
			{
				yield return load.Current;
			}
		}
	}
}
