/*
 * Lists login outcomes; Success is 0, so an unset result reads as Success.
 */
namespace Lorrorio.SabersEdge
{
    public enum LoginResult
    {
        Success,
        Failure
    }
}
