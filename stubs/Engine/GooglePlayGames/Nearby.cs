// Stand-in for the Google Play Games plug-in: the Nearby Connections namespace, which the game's
// BufferEncrypter.cs imports without using any of its members.
namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class NearbyNamespace
    {
    }
}
