/*
 * Holds one instance of each message-data event, built with the dispatcher and reachable only
 * through IMessageDataEventDispatcher, so code that raises an event and code that listens meet on
 * the same object when they share one dispatcher.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// The properties are explicit interface members, so a variable typed as this class does not
    /// see them and must be cast to the interface first.
    /// </summary>
    public class MessageDataEventDispatcher : IMessageDataEventDispatcher
    {
        #region Fields

        /// <summary>
        /// The fields are never reassigned, so a listener added once stays attached for as long as
        /// the dispatcher lives.
        /// </summary>
        private GetMessagesEvent _onMessagesReceived = new GetMessagesEvent();
        private SendMessageEvent _onMessageSent = new SendMessageEvent();
        private SendGiftEvent _onGiftSent = new SendGiftEvent();
        private DeleteMessageEvent _onMessageDeleted = new DeleteMessageEvent();
        private ClaimMessageGiftEvent _onClaimMessageGift = new ClaimMessageGiftEvent();
        private GiftClaimedResponseEvent _onMessageGiftClaimedResponse = new GiftClaimedResponseEvent();
        private MessageUpdatedEvent _onMessageUpdated = new MessageUpdatedEvent();

        #endregion

        #region Properties

        GetMessagesEvent IMessageDataEventDispatcher.OnMessagesReceived { get { return _onMessagesReceived; } }

        SendMessageEvent IMessageDataEventDispatcher.OnMessageSent { get { return _onMessageSent; } }

        SendGiftEvent IMessageDataEventDispatcher.OnGiftSent { get { return _onGiftSent; } }

        DeleteMessageEvent IMessageDataEventDispatcher.OnMessageDeleted { get { return _onMessageDeleted; } }

        ClaimMessageGiftEvent IMessageDataEventDispatcher.OnClaimMessageGift { get { return _onClaimMessageGift; } }

        GiftClaimedResponseEvent IMessageDataEventDispatcher.OnMessageGiftClaimedResponse { get { return _onMessageGiftClaimedResponse; } }

        MessageUpdatedEvent IMessageDataEventDispatcher.OnMessageUpdated { get { return _onMessageUpdated; } }

        #endregion
    }
}
