using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// Carries the message box's requests to the message service and announces the answers: the
    /// player's messages and friends, opening (and so reading) a message, claiming its gift,
    /// deleting it, and sending messages and gifts to friends. Everything is injected through
    /// the setters, each of which subscribes to its dispatcher; set each once.
    /// </summary>
    public class MessageBoxController : MonoBehaviour, IMessageBoxController
    {
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private IFriendDataEventDispatcher _friendDataEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        private ITabSelectionEventDispatcher _tabSelectionEventDispatcher;
        private SubscriptionDispatcher _subscriptionDispatcher;
        private IMessageService _messageService;

        IMessageDataEventDispatcher IMessageBoxController.MessageDataEventDispatcher
        {
            get { return _messageDataEventDispatcher; }
            set
            {
                _messageDataEventDispatcher = value;
                _messageDataEventDispatcher.OnMessageSent.AddListener(SendTextMessage);
                _messageDataEventDispatcher.OnGiftSent.AddListener(SendGift);
                _messageDataEventDispatcher.OnMessageDeleted.AddListener(DeleteMessage);
                _messageDataEventDispatcher.OnClaimMessageGift.AddListener(ClaimGift);
            }
        }

        IFriendDataEventDispatcher IMessageBoxController.FriendDataEventDispatcher
        {
            get { return _friendDataEventDispatcher; }
            set { _friendDataEventDispatcher = value; }
        }

        IFightEventDispatcher IMessageBoxController.FightEventDispatcher
        {
            get { return _fightEventDispatcher; }
            set { _fightEventDispatcher = value; }
        }

        IFeedEventDispatcher IMessageBoxController.FeedEventDispatcher
        {
            get { return _feedEventDispatcher; }
            set
            {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnMessageClicked.AddListener(OpenMessage);
                _feedEventDispatcher.OnClaimClicked.AddListener(ClaimGift);
            }
        }

        ITabSelectionEventDispatcher IMessageBoxController.TabSelectionEventDispatcher
        {
            get { return _tabSelectionEventDispatcher; }
            set { _tabSelectionEventDispatcher = value; }
        }

        SubscriptionDispatcher IMessageBoxController.SubscriptionDispatcher
        {
            get { return _subscriptionDispatcher; }
            set
            {
                _subscriptionDispatcher = value;
                _subscriptionDispatcher.OnRefreshMessagesRequired.AddListener(RefreshMessages);
            }
        }

        IMessageService IMessageBoxController.MessageService
        {
            get { return _messageService; }
            set { _messageService = value; }
        }

        private void OnDestroy()
        {
            if (_messageDataEventDispatcher != null)
            {
                _messageDataEventDispatcher.OnMessageSent.RemoveListener(SendTextMessage);
                _messageDataEventDispatcher.OnGiftSent.RemoveListener(SendGift);
                _messageDataEventDispatcher.OnMessageDeleted.RemoveListener(DeleteMessage);
                _messageDataEventDispatcher.OnClaimMessageGift.RemoveListener(ClaimGift);
            }
            if (_feedEventDispatcher != null)
            {
                _feedEventDispatcher.OnMessageClicked.RemoveListener(OpenMessage);
                _feedEventDispatcher.OnClaimClicked.RemoveListener(ClaimGift);
            }
            if (_subscriptionDispatcher != null)
            {
                _subscriptionDispatcher.OnRefreshMessagesRequired.RemoveListener(RefreshMessages);
            }
        }

        /// <summary>
        /// The answer to a request for the player's messages. A success hands them to the views,
        /// and the friends are fetched again with them; a failure changes nothing.
        /// </summary>
        public void OnMessagesReceived(ServiceResult result, IEnumerable<Message> messages)
        {
            if (result != ServiceResult.Success)
            {
                return;
            }

            _messageDataEventDispatcher.OnMessagesReceived.Invoke(messages);
            _messageService.GetFriends(OnFriendsReceived);
        }

        private void RefreshMessages()
        {
            _messageService.GetUserMessages(OnMessagesReceived);
        }

        private void OnFriendsReceived(ServiceResult result, IEnumerable<Friend> friends)
        {
            if (result == ServiceResult.Success && friends != null)
            {
                _friendDataEventDispatcher.OnFriendsRetrieved.Invoke(friends);
            }
        }

        /// <summary>
        /// Shows the message, and has the server mark it read the first time; the server's copy
        /// then updates the one the views hold.
        /// </summary>
        private void OpenMessage(Message message)
        {
            _feedEventDispatcher.OnMessageOpen.Invoke(message);
            DataTracker.Instance.OnViewMessage(message.Type);

            if (!message.IsRead())
            {
                _messageService.ReadMessage(message, (result, readMessage) =>
                {
                    if (result == ServiceResult.Success && readMessage != null)
                    {
                        _messageDataEventDispatcher.OnMessageUpdated.Invoke(readMessage);
                    }
                });
            }
        }

        /// <summary>
        /// The message shows as waiting, and input is blocked, until the server answers. The
        /// answer goes out with the server's copy of the message on success, the local one
        /// otherwise.
        /// </summary>
        private void ClaimGift(Message message)
        {
            _feedEventDispatcher.OnMessageWaitingResponse.Invoke(message, true);
            _feedEventDispatcher.OnEnableInputBlocker.Invoke(true);

            _messageService.ClaimMessageGift(message, (result, claimedMessage) =>
            {
                _feedEventDispatcher.OnMessageWaitingResponse.Invoke(message, false);
                _feedEventDispatcher.OnEnableInputBlocker.Invoke(false);

                bool succeeded = result == ServiceResult.Success && claimedMessage != null;
                if (succeeded)
                {
                    DataTracker.Instance.OnClaimMessage(message.Type);
                    _messageDataEventDispatcher.OnMessageUpdated.Invoke(claimedMessage);
                }
                else
                {
                    Debug.LogWarning(string.Format("[MessageBoxController] Claiming the gift of message ({0}) failed.", message.Id));
                }

                _messageDataEventDispatcher.OnMessageGiftClaimedResponse.Invoke(succeeded ? claimedMessage : message, succeeded);
            });
        }

        /// <summary>
        /// Once the server has deleted it, the messages are fetched again so the feed drops it.
        /// </summary>
        private void DeleteMessage(Message message)
        {
            _messageService.DeleteMessage(message, (result, deletedMessage) =>
            {
                if (result == ServiceResult.Success)
                {
                    RefreshMessages();
                }
                else
                {
                    Debug.LogWarning(string.Format("[MessageBoxController] Deleting message ({0}) failed.", message.Id));
                }
            });
        }

        private void SendTextMessage(Friend friend, string text)
        {
            Send(friend, MessageType.FriendMessage, text);
        }

        /// <summary>
        /// The gift message names the gear in the sender's language.
        /// </summary>
        private void SendGift(Friend friend, Gear gear)
        {
            Send(friend, MessageType.FriendGift, Localization.Localization.GetString(gear.GearNameLoc));
        }

        /// <summary>
        /// The server stamps the sender, the id and the dates.
        /// </summary>
        private void Send(Friend friend, MessageType type, string text)
        {
            Message message = new Message
            {
                Type = type,
                ReceiverId = friend.Id,
                TitleLocalizationMap = new Dictionary<string, string> { { Message.DefaultLocaleCode, text } },
                MessageLocalizationMap = new Dictionary<string, string> { { Message.DefaultLocaleCode, text } }
            };

            _messageService.SendMessage(message, result =>
            {
                if (result != ServiceResult.Success)
                {
                    Debug.LogWarning(string.Format("[MessageBoxController] Sending a {0} to friend ({1}) failed.", type, friend.Id));
                }
            });
        }
    }
}
