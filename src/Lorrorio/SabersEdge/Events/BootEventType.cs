/*
 * Lists boot event kinds, from BootCompleted 0 through ConfigLoadingCompleted 3.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum BootEventType
    {
        BootCompleted,
        LoadingCompleted,
        WidgetClose,
        ConfigLoadingCompleted
    }
}
