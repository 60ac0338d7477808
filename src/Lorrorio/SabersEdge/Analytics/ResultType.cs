/*
 * Lists four result kinds; Success is 0, so an unset field reads as Success.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum ResultType
    {
        Success,
        Failure,
        Cancelled,
        InsufficientFunds
    }
}
