using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.ContentManager
{
    /// <summary>
    /// Loads asset bundles from the folder the ContentDownloader keeps them in, and remembers which
    /// bundles each bundle needs loaded first. Loaded bundles stay loaded across scene loads.
    /// </summary>
    public class AssetBundleManager : IndestructibleSingletonBehaviour<AssetBundleManager>
    {
        private readonly Dictionary<string, AssetBundleInfo> _bundles = new Dictionary<string, AssetBundleInfo>();
        private readonly Dictionary<string, List<string>> _dependencies = new Dictionary<string, List<string>>();
        private readonly HashSet<string> _loading = new HashSet<string>();

        public bool IsBundleLoaded(string assetBundleId)
        {
            AssetBundleInfo info = FindAssetBundleInfo(assetBundleId);
            return info != null && info.IsLoaded;
        }

        /// <summary>
        /// Null for a bundle that no load has been asked for.
        /// </summary>
        public AssetBundleInfo FindAssetBundleInfo(string assetBundleId)
        {
            AssetBundleInfo info;
            return _bundles.TryGetValue(assetBundleId, out info) ? info : null;
        }

        /// <summary>
        /// The ids registered for the bundle, in the order they were added; empty when none were.
        /// The list is a copy.
        /// </summary>
        public List<string> FindDependentAssetBundleIdList(string assetBundleId)
        {
            List<string> dependencies;
            return _dependencies.TryGetValue(assetBundleId, out dependencies) ? new List<string>(dependencies) : new List<string>();
        }

        /// <summary>
        /// Appends to the bundle's dependencies the ids not already there, so registering the same
        /// list again changes nothing.
        /// </summary>
        public void AddDependentAssetBundleIdList(string assetBundleId, IEnumerable<string> dependentAssetBundleIds)
        {
            List<string> dependencies;
            if (!_dependencies.TryGetValue(assetBundleId, out dependencies))
            {
                dependencies = new List<string>();
                _dependencies.Add(assetBundleId, dependencies);
            }

            foreach (string id in dependentAssetBundleIds)
            {
                if (!dependencies.Contains(id))
                {
                    dependencies.Add(id);
                }
            }
        }

        /// <summary>
        /// The bundle's info exists as soon as this returns, so its progress can be followed while
        /// the returned coroutine runs. The coroutine loads the bundle alone, not its dependencies;
        /// it ends at once for a loaded bundle, and waits for a load already under way.
        /// </summary>
        public IEnumerator LoadAssetBundle(string assetBundleId)
        {
            AssetBundleInfo info = FindAssetBundleInfo(assetBundleId);
            if (info == null)
            {
                info = new AssetBundleInfo(assetBundleId);
                _bundles.Add(assetBundleId, info);
            }

            return Load(info);
        }

        private IEnumerator Load(AssetBundleInfo info)
        {
            if (info.IsLoaded)
            {
                yield break;
            }

            if (_loading.Contains(info.Id))
            {
                while (_loading.Contains(info.Id))
                {
                    yield return null;
                }
                yield break;
            }

            _loading.Add(info.Id);
            info.Progress = 0f;

            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(ContentDownloader.LocalBundlePath(info.Id));
            while (!request.isDone)
            {
                info.Progress = request.progress;
                yield return null;
            }

            _loading.Remove(info.Id);

            if (request.assetBundle == null)
            {
                Debug.LogError(string.Format("[AssetBundleManager] Bundle {0} could not be loaded", info.Id));
                yield break;
            }

            info.AssetBundle = request.assetBundle;
            info.Progress = 1f;
        }
    }
}
