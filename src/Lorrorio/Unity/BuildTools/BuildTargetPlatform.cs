namespace Lorrorio.Unity.BuildTools
{
    /// <summary>
    /// The platform the build is made for; its name is what the server is told.
    /// </summary>
    public enum BuildTargetPlatform
    {
        Android,
        iOS
    }
}
