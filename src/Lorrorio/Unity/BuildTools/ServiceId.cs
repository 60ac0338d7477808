namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// A backend service the build is configured for; the names are the keys of the settings
    /// file's "services" section.
    /// </summary>
    public enum ServiceId
    {
        LorrorioGameGateway,
        AmazonS3Pull
    }
}
