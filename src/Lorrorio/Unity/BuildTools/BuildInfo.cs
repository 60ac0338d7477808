using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// The build's settings, read at first use from the text asset Resources/BuildInfo. Services
    /// are kept per ServiceId and ConfiguredItem, each with its connects (an id and a root url) and
    /// its data values; "{port}" in a root url stands for GatewayPort.
    /// </summary>
    public static class BuildInfo
    {
        private const string SettingsAsset = "BuildInfo";
        private const string PortPlaceholder = "{port}";

        /// <summary>
        /// Environment variable that overrides the settings file's gateway port.
        /// </summary>
        public const string GatewayPortVariable = "LORRORIO_GATEWAY_PORT";

        private static JObject _settings;
        private static int? _gatewayPort;

        /// <summary>
        /// The port of the services on this machine: the value set here, else the environment
        /// variable GatewayPortVariable, else the settings file's "gatewayPort".
        /// </summary>
        public static int GatewayPort
        {
            get
            {
                if (_gatewayPort.HasValue)
                {
                    return _gatewayPort.Value;
                }

                int port;
                string fromEnvironment = Environment.GetEnvironmentVariable(GatewayPortVariable);
                if (!string.IsNullOrEmpty(fromEnvironment) && int.TryParse(fromEnvironment, out port))
                {
                    return port;
                }

                return (int)Settings["gatewayPort"];
            }
            set
            {
                _gatewayPort = value;
            }
        }

        public static string AppName
        {
            get { return Value("app", "name"); }
        }

        public static string AppVersionId
        {
            get { return Value("app", "versionId"); }
        }

        public static string AppVersionBuildId
        {
            get { return Value("app", "versionBuildId"); }
        }

        public static BuildTargetPlatform AppBuildTargetPlatform
        {
            get { return (BuildTargetPlatform)Enum.Parse(typeof(BuildTargetPlatform), Value("app", "buildTargetPlatform")); }
        }

        public static bool AppBuildIsDebug
        {
            get { return string.Equals(Value("app", "build"), "Debug", StringComparison.OrdinalIgnoreCase); }
        }

        public static bool AppBuildIsRelease
        {
            get { return string.Equals(Value("app", "build"), "Release", StringComparison.OrdinalIgnoreCase); }
        }

        public static StoreId AppStoreId
        {
            get { return (StoreId)Enum.Parse(typeof(StoreId), Value("app", "storeId")); }
        }

        public static string AppleId
        {
            get { return Value("app", "appleId"); }
        }

        public static string BundleBuildIdentifier
        {
            get { return Value("bundle", "buildIdentifier"); }
        }

        public static int ClientUnityAppHttpRequestTimeoutInMilliseconds
        {
            get { return int.Parse(Value("clientUnityApp", "httpRequestTimeoutInMilliseconds")); }
        }

        public static int ClientUnityAppSwrveGameId
        {
            get { return int.Parse(Value("clientUnityApp", "swrveGameId")); }
        }

        public static string ClientUnityAppSwrveApiKey
        {
            get { return Value("clientUnityApp", "swrveApiKey"); }
        }

        public static string ServiceGooglePlayDataAppId
        {
            get { return DataValue("GooglePlay", ConfiguredItem.app.ToString(), "AppId"); }
        }

        public static string ServiceGSTStoreKitDataGoogleInAppBillingKey
        {
            get { return DataValue("GSTStoreKit", ConfiguredItem.app.ToString(), "GoogleInAppBillingKey"); }
        }

        /// <summary>
        /// A format string; {0} is the bundle identifier.
        /// </summary>
        public static string ServiceProductStoreGooglePlayUrl
        {
            get { return DataValue("ProductStore", ConfiguredItem.app.ToString(), "GooglePlayUrl"); }
        }

        /// <summary>
        /// A format string; {0} is the bundle identifier.
        /// </summary>
        public static string ServiceProductStoreAmazonPlayUrl
        {
            get { return DataValue("ProductStore", ConfiguredItem.app.ToString(), "AmazonPlayUrl"); }
        }

        /// <summary>
        /// A format string; {0} is the Apple id.
        /// </summary>
        public static string ServiceProductStoreIOSPlayUrl
        {
            get { return DataValue("ProductStore", ConfiguredItem.app.ToString(), "IOSPlayUrl"); }
        }

        /// <summary>
        /// The root url of the service's connect with the given id, or of its first connect when
        /// connectId is null; null when there is no such connect. The url has no trailing slash.
        /// </summary>
        public static string ServiceAppBasedConnectRootUrl(ServiceId serviceId, ConfiguredItem configuredItem, string connectId)
        {
            var connects = Connects(serviceId.ToString(), configuredItem.ToString());
            var connect = connectId == null
                ? connects.FirstOrDefault()
                : connects.FirstOrDefault(c => (string)c["id"] == connectId);

            if (connect == null)
            {
                return null;
            }

            return ((string)connect["rootUrl"]).Replace(PortPlaceholder, GatewayPort.ToString());
        }

        public static IEnumerable<string> ServiceConnectIdList(ServiceId serviceId, ConfiguredItem configuredItem)
        {
            return Connects(serviceId.ToString(), configuredItem.ToString()).Select(c => (string)c["id"]).ToList();
        }

        /// <summary>
        /// Null when the service has no such value.
        /// </summary>
        public static string ServiceDataValueAsString(ServiceId serviceId, ConfiguredItem configuredItem, string key)
        {
            return DataValue(serviceId.ToString(), configuredItem.ToString(), key);
        }

        private static JObject Settings
        {
            get
            {
                if (_settings == null)
                {
                    var asset = Resources.Load<TextAsset>(SettingsAsset);
                    if (asset == null)
                    {
                        throw new InvalidOperationException("The build settings (Resources/" + SettingsAsset + ") are missing.");
                    }

                    _settings = JObject.Parse(asset.text);
                }

                return _settings;
            }
        }

        private static string Value(string section, string key)
        {
            var value = Settings.SelectToken(section + "." + key);
            if (value == null)
            {
                throw new KeyNotFoundException("The build settings have no " + section + "." + key + ".");
            }

            return (string)value;
        }

        private static JToken Service(string serviceName, string configuredItem)
        {
            var services = Settings["services"] as JObject;
            var service = services != null ? services[serviceName] as JObject : null;
            return service != null ? service[configuredItem] : null;
        }

        private static IEnumerable<JToken> Connects(string serviceName, string configuredItem)
        {
            var service = Service(serviceName, configuredItem);
            var connects = service != null ? service["connect"] as JArray : null;
            return connects != null ? (IEnumerable<JToken>)connects : Enumerable.Empty<JToken>();
        }

        private static string DataValue(string serviceName, string configuredItem, string key)
        {
            var service = Service(serviceName, configuredItem);
            var data = service != null ? service["data"] as JObject : null;
            var value = data != null ? data[key] : null;
            return value != null ? (string)value : null;
        }
    }
}
