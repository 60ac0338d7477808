
/*
 * Lists encounter availability states; CurrentAvailable is 0, so an unset field reads as currently
 * available.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum EncounterState
    {
        CurrentAvailable,
        Unavailable,
        CompletedReplayable,
        CompletedUnavailable,
        Playable
    }

}
