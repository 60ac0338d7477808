/*
 * Lists FX event kinds: Started 0 and Stopped 1.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum FXEventType
    {
        Started,
        Stopped
    }
}
