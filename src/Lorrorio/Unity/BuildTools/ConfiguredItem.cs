namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// What a service is configured for: the app itself or its content bundles. The names are the
    /// keys under each service in the settings file.
    /// </summary>
    public enum ConfiguredItem
    {
        app,
        bundle
    }
}
