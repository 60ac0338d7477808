/// <summary>
/// Enumerates the target build platforms that the code can tell apart.
/// </summary>
public enum BuildPlatform
{
    WebPlayer,
    Standalones,
    IOS,
    Android,
    WP8,
}
