/*
 * Lists view states; Open is 0, so an unset field reads as Open.
 */
namespace Lorrorio.SabersEdge
{
    public enum ViewState
    {
        Open,
        Closed
    }
}
