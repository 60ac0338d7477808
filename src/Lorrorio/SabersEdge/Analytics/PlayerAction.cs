/*
 * Lists four player responses; Accepted is 0, so an unset field reads as Accepted.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum PlayerAction
    {
        Accepted,
        Declined,
        Dismiss,
        Delete
    }
}
