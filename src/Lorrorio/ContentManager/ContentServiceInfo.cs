using Lorrorio.Unity.BuildTools;

namespace Lorrorio.ContentManager
{
    /// <summary>
    /// A content service, and the configured item whose files it serves.
    /// </summary>
    public class ContentServiceInfo
    {
        public ContentServiceInfo(ServiceId serviceId, ConfiguredItem configuredItem)
        {
            ServiceId = serviceId;
            ConfiguredItem = configuredItem;
        }

        public ServiceId ServiceId { get; private set; }

        public ConfiguredItem ConfiguredItem { get; private set; }
    }
}
