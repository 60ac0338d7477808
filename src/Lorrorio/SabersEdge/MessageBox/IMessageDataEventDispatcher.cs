/*
 * Message data dispatcher exposing seven read-only events for received, sent, gift-sent, deleted
 * and updated messages, plus a gift claim and its response.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessageDataEventDispatcher
    {
        GetMessagesEvent OnMessagesReceived { get; }
        SendMessageEvent OnMessageSent { get; }
        SendGiftEvent OnGiftSent { get; }
        DeleteMessageEvent OnMessageDeleted { get; }
        ClaimMessageGiftEvent OnClaimMessageGift { get; }
        GiftClaimedResponseEvent OnMessageGiftClaimedResponse { get; }

        MessageUpdatedEvent OnMessageUpdated { get; }
    }
}
