
/*
 * Lists AI event kinds: CharacterDefeated 0 and TeamUpdated 1.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum AIEventType
    {
        CharacterDefeated,
        TeamUpdated
    }
}
