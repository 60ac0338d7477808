/*
 * Lists authentication outcomes; Error is 0, so an unset result reads as Error rather than
 * Success.
 */
namespace Lorrorio.SabersEdge.Services
{
    public enum AuthenticationServiceResult
    {
        Error,
        Success,
        Failure
    }
}
