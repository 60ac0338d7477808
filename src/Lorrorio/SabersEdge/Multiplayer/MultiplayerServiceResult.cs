/*
 * Lists multiplayer service outcomes; Success is 0, so an unset result reads as Success.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
    public enum MultiplayerServiceResult
    {
        Success,
        Failure
    }
}
