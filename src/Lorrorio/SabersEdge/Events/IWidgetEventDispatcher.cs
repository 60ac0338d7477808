/*
 * Exposes one read-only WidgetEvent property.
 */
namespace Lorrorio.SabersEdge.Events
{
    public interface IWidgetEventDispatcher
    {
        WidgetEvent OnWidgetEvent { get; }
    }
}
