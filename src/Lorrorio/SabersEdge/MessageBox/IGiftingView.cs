/*
 * Gifting view with settable message data and tab selection dispatchers.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IGiftingView
    {
        IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }
        ITabSelectionEventDispatcher TabEventDispatcher { get; set; }
    }
}
