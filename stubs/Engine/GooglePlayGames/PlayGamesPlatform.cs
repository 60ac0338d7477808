// Stand-in for the Google Play Games plug-in: the platform, on which no player is ever signed in (Google Play
// cannot be reached).
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform _instance = new PlayGamesPlatform();

        private PlayGamesPlatform()
        {
        }

        public static PlayGamesPlatform Instance
        {
            get { return _instance; }
        }

        public bool IsAuthenticated()
        {
            return false;
        }
    }
}
