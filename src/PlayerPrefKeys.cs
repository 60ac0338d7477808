/// <summary>
/// Keys of the values the game keeps in PlayerPrefs.
/// </summary>
public static class PlayerPrefKeys
{
    /// <summary>
    /// The Platform (as its name) the player last connected with.
    /// </summary>
    public const string CurrentConnectionPlatform = "CurrentConnectionPlatform";

    /// <summary>
    /// Set once the opening story has been shown; a reset account clears it to show it again.
    /// </summary>
    public const string StoryPresented = "StoryPresented";
}
