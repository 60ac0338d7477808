/*
 * Message box view holding six settable dispatchers; five of their types also appear on
 * IMessageBoxController, with the tab one named TabEventDispatcher here, and
 * IFriendEventDispatcher takes the place of SubscriptionDispatcher.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessageBoxView
    {
        IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }
        IFriendDataEventDispatcher FriendDataEventDispatcher { get; set; }

        IFriendEventDispatcher FriendEventDispatcher { get; set; }
        ITabSelectionEventDispatcher TabEventDispatcher { get; set; }
        IFightEventDispatcher FightEventDispatcher { get; set; }
        IFeedEventDispatcher FeedEventDispatcher { get; set; }
    }
}
