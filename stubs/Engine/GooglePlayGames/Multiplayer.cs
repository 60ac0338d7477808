// Stand-in for the Google Play Games plug-in: the multiplayer types that the game's delegates name (an
// invitation, a turn-based match); none ever arrives, since no player is signed in.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }

    public class TurnBasedMatch
    {
    }
}
