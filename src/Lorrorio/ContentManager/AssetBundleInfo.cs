using UnityEngine;

namespace Lorrorio.ContentManager
{
    /// <summary>
    /// One bundle known to the AssetBundleManager. AssetBundle stays null until the bundle is
    /// loaded; Progress goes from 0 to 1 while it loads.
    /// </summary>
    public class AssetBundleInfo
    {
        public AssetBundleInfo(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        public AssetBundle AssetBundle { get; internal set; }

        public float Progress { get; internal set; }

        public bool IsLoaded
        {
            get { return AssetBundle != null; }
        }
    }
}
