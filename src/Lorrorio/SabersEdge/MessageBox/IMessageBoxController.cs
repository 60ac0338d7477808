/*
 * Message box controller holding six settable dispatchers and an IMessageService;
 * SubscriptionDispatcher is a concrete type, while the other five are interfaces.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessageBoxController
    {
        IMessageDataEventDispatcher MessageDataEventDispatcher { get; set; }
        IFriendDataEventDispatcher FriendDataEventDispatcher { get; set; }
        IFightEventDispatcher FightEventDispatcher { get; set; }
        IFeedEventDispatcher FeedEventDispatcher { get; set; }
        ITabSelectionEventDispatcher TabSelectionEventDispatcher { get; set; }
        SubscriptionDispatcher SubscriptionDispatcher { get; set; }

        IMessageService MessageService { get; set; }
    }
}
