using System.Collections.Generic;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// Typed UnityEvent subclasses of the message box; each carries what its listeners act on.
    /// </summary>
    public class MessageClickedEvent : UnityEvent<Message> { }
    public class ReplyClickedEvent : UnityEvent<Message> { }
    public class FightClickedEvent : UnityEvent<Message> { }
    public class ClaimClickedEvent : UnityEvent<Message> { }
    public class MessageOpenEvent : UnityEvent<Message> { }
    public class EnableInputBlockerEvent : UnityEvent<bool> { }

    /// <summary>
    /// The bool is true while the message waits for the server's answer.
    /// </summary>
    public class MessageWaitingResponseEvent : UnityEvent<Message, bool> { }

    public class StartFightEvent : UnityEvent<Friend> { }

    public class GetFriendsEvent : UnityEvent<IEnumerable<Friend>> { }

    public class ComposeClickedEvent : UnityEvent<Friend> { }
    public class BattleClickedEvent : UnityEvent<Friend> { }
    public class SendGiftClickedEvent : UnityEvent<Friend> { }

    public class GetMessagesEvent : UnityEvent<IEnumerable<Message>> { }
    public class SendMessageEvent : UnityEvent<Friend, string> { }
    public class SendGiftEvent : UnityEvent<Friend, Gear> { }
    public class DeleteMessageEvent : UnityEvent<Message> { }
    public class ClaimMessageGiftEvent : UnityEvent<Message> { }

    /// <summary>
    /// The bool is true when the server granted the gift.
    /// </summary>
    public class GiftClaimedResponseEvent : UnityEvent<Message, bool> { }

    public class MessageUpdatedEvent : UnityEvent<Message> { }

    public class OpenFeedEvent : UnityEvent<IEnumerable<Message>> { }
    public class CloseFeedEvent : UnityEvent { }
    public class OpenFriendListEvent : UnityEvent<IEnumerable<Friend>> { }
    public class CloseFriendListEvent : UnityEvent { }
    public class OpenComposeEvent : UnityEvent<Friend, ComposeType> { }
    public class CloseComposeEvent : UnityEvent { }
    public class OpenGiftingEvent : UnityEvent<Friend> { }
    public class CloseGiftingEvent : UnityEvent { }

    public class RefreshMessagesRequiredEvent : UnityEvent { }
}
