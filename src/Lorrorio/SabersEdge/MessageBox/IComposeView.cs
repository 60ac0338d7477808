/*
 * Compose view with settable message data, tab selection and friend event dispatchers.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IComposeView
    {
        IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }
        ITabSelectionEventDispatcher TabEventDispatcher { get; set; }
        IFriendEventDispatcher FriendEventDispatcher { get; set; }
    }
}
