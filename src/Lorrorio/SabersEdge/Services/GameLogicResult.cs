/*
 * Lists game logic outcomes: Error 0, Failure 1 and Success 2; Error is the default.
 */
namespace Lorrorio.SabersEdge.Services
{
    public enum GameLogicResult
    {
        Error,
        Failure,
        Success
    }
}
