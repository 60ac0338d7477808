/*
 * Lists message kinds from CustomerSupport 0 to NONE 7; NONE is last, so it is not the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum MessageType
    {
        CustomerSupport,
        FriendGift,
        FriendChallenge,
        FriendMessage,
        Survey,
        Subscription,
        Text,
        NONE
    }

}
