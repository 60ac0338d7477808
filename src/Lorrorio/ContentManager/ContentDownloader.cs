using System.Collections;
using System.Collections.Generic;
using System.IO;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.ContentManager
{
    /// <summary>
    /// Keeps the asset bundles on the device up to date with the content services: an update
    /// downloads the bundles of a configured item that the device lacks or holds in an older
    /// version. No content service is reachable from this build, and the bundles the game loads are
    /// the ones on the device, so no bundle is ever out of date: each update asked of a known
    /// service is done at once, with nothing to download.
    /// </summary>
    public class ContentDownloader : IndestructibleSingletonBehaviour<ContentDownloader>
    {
        private readonly List<ContentServiceInfo> _services = new List<ContentServiceInfo>();

        /// <summary>
        /// Where a bundle is kept on the device.
        /// </summary>
        internal static string LocalBundlePath(string bundleId)
        {
            return Path.Combine(Path.Combine(Application.persistentDataPath, "bundles"), bundleId);
        }

        /// <summary>
        /// Sets the services that serve each configured item, replacing any set before, and the
        /// requirements the downloaded bundle variants must meet ("hd" for HD textures).
        /// </summary>
        public IEnumerator Init(List<ContentServiceInfo> services, List<string> requirements)
        {
            _services.Clear();
            _services.AddRange(services);

            foreach (ContentServiceInfo service in _services)
            {
                Debug.Log(string.Format("[ContentDownloader] {0} content from {1} (requirements: {2}): bundles on the device are up to date",
                    service.ConfiguredItem, service.ServiceId, requirements.Count > 0 ? string.Join(", ", requirements.ToArray()) : "none"));
            }

            yield break;
        }

        /// <summary>
        /// Downloads the bundles of the item that the game needs before it can start.
        /// </summary>
        public AggregateAssetDownloadRequest UpdateRequiredContent(ConfiguredItem configuredItem)
        {
            return CreateRequest(configuredItem);
        }

        /// <summary>
        /// Downloads the given bundles of the item.
        /// </summary>
        public AggregateAssetDownloadRequest UpdateContent(List<string> bundleIds, ConfiguredItem configuredItem)
        {
            return CreateRequest(configuredItem);
        }

        /// <summary>
        /// Fails when Init named no service for the item. Otherwise nothing is out of date (see the
        /// class summary), so the request has no bytes to download and is done.
        /// </summary>
        private AggregateAssetDownloadRequest CreateRequest(ConfiguredItem configuredItem)
        {
            if (!_services.Exists(service => service.ConfiguredItem == configuredItem))
            {
                AggregateAssetDownloadRequest failed = new AggregateAssetDownloadRequest(0);
                failed.Error = string.Format("No content service for {0}: ContentDownloader.Init has not named one", configuredItem);
                return failed;
            }

            return new AggregateAssetDownloadRequest(0);
        }
    }
}
