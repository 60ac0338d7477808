/*
 * Coordinates the message box's feed and friends tabs by listening to several injected event
 * dispatchers and answering with open and close calls on the tab dispatcher. Each dispatcher
 * setter subscribes its handlers on assignment, and OnDestroy unsubscribes the same set. Received
 * messages and friends are cached in lists that the tab openers receive. The first BootEvent that
 * marks loading as complete closes every panel, and the view then stops listening for boot events.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using System.Collections;
using Lorrorio.SabersEdge.Data;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageBoxView : MonoBehaviour, IMessageBoxView
	{
		[SerializeField] private UISprite _feedTabSprite;
		[SerializeField] private UILabel _feedTabLabel;
		[SerializeField] private UISprite _friendsTabSprite;
		[SerializeField] private UILabel _friendsTabLabel;
		[SerializeField] private Color _activeTabSpriteColor;
		[SerializeField] private Color _inactiveTabSpriteColor;
		[SerializeField] private Color _activeTabTextTopGradientColor;
		[SerializeField] private Color _activeTabTextBottomGradientColor;
		[SerializeField] private Color _inactiveTabTextTopGradientColor;
		[SerializeField] private Color _inactiveTabTextBottomGradientColor;
		[SerializeField] private GameObject _inputBlockerGO;
		
		private IMessageDataEventDispatcher _messageEventDispatcher;
		private IFriendDataEventDispatcher _friendDataEventDispatcher;
		private IFriendEventDispatcher _friendEventDispatcher;
		private ITabSelectionEventDispatcher _tabEventDispatcher;
		private IFightEventDispatcher _fightEventDispatcher;
		private IFeedEventDispatcher _feedEventDispatcher;
		/// <summary>
		/// Cached feed, kept newest first by RefreshMessages; MessageUpdated edits entries in place
		/// on this same list.
		/// </summary>
		private List<Message> _messages = new List<Message>();
		/// <summary>
		/// Cached friends, replaced whole by RefreshFriends and searched by OnReplyMessageClicked.
		/// </summary>
		private List<Friend> _friends = new List<Friend>();
		
		void Awake()
		{
			// Registered here and removed in OnLoadingCompleted, so the panels are closed only on
			// the first LoadingCompleted boot event.
			Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
		}
		
		IMessageDataEventDispatcher IMessageBoxView.MessageDataEventDispatcher
		{
			get
			{
				return _messageEventDispatcher;
			}
			set
			{
				// Each assignment subscribes four handlers, and OnDestroy removes these same four,
				// so the two lists must stay in step.
				_messageEventDispatcher = value;
				_messageEventDispatcher.OnMessageSent.AddListener(OnMessageSent);
				_messageEventDispatcher.OnGiftSent.AddListener(OnGiftSent);
				_messageEventDispatcher.OnMessagesReceived.AddListener(RefreshMessages);
				_messageEventDispatcher.OnMessageUpdated.AddListener(MessageUpdated);
			}
		}
		
		IFriendDataEventDispatcher IMessageBoxView.FriendDataEventDispatcher
		{
			get
			{
				return _friendDataEventDispatcher;
			}
			set
			{
				_friendDataEventDispatcher = value;
				_friendDataEventDispatcher.OnFriendsRetrieved.AddListener(RefreshFriends);
			}
		}
		
		IFriendEventDispatcher IMessageBoxView.FriendEventDispatcher
		{
			get
			{
				return _friendEventDispatcher;
			}
			set
			{
				_friendEventDispatcher = value;
				_friendEventDispatcher.OnBattleClicked.AddListener(ShowBattle);
				_friendEventDispatcher.OnComposeClicked.AddListener(ShowCompose);
				_friendEventDispatcher.OnSendGiftClicked.AddListener(ShowGifting);
			}
		}
		
		ITabSelectionEventDispatcher IMessageBoxView.TabEventDispatcher
		{
			get
			{
				return _tabEventDispatcher;
			}
			set
			{
				_tabEventDispatcher = value;
			}
		}

        IFightEventDispatcher IMessageBoxView.FightEventDispatcher
        {
            get
            {
                return _fightEventDispatcher;
            }
            set
            {
                // The fight dispatcher is only raised from this view, in ShowBattle, so no
                // listeners are added when it is assigned.
                _fightEventDispatcher = value;
            }
        }

        IFeedEventDispatcher IMessageBoxView.FeedEventDispatcher
        {
            get
            {
                return _feedEventDispatcher;
            }
            set
            {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnFightClicked.AddListener(OnFightMessageClicked);
                _feedEventDispatcher.OnReplyClicked.AddListener(OnReplyMessageClicked);
                _feedEventDispatcher.OnEnableInputBlocker.AddListener(OnEnableInputBlocker);
            }
        }
        
        /// <summary>
        /// Removes every listener the setters added. Each of the four subscribed dispatchers is
        /// read without a null check, so all of them are expected to have been assigned.
        /// </summary>
        private void OnDestroy()
        {
            _messageEventDispatcher.OnMessageSent.RemoveListener(OnMessageSent);
            _messageEventDispatcher.OnGiftSent.RemoveListener(OnGiftSent);
            _messageEventDispatcher.OnMessagesReceived.RemoveListener(RefreshMessages);
            _messageEventDispatcher.OnMessageUpdated.RemoveListener(MessageUpdated);
            _friendDataEventDispatcher.OnFriendsRetrieved.RemoveListener(RefreshFriends);
            _friendEventDispatcher.OnBattleClicked.RemoveListener(ShowBattle);
            _friendEventDispatcher.OnComposeClicked.RemoveListener(ShowCompose);
            _friendEventDispatcher.OnSendGiftClicked.RemoveListener(ShowGifting);
            _feedEventDispatcher.OnFightClicked.RemoveListener(OnFightMessageClicked);
            _feedEventDispatcher.OnReplyClicked.RemoveListener(OnReplyMessageClicked);
            _feedEventDispatcher.OnEnableInputBlocker.RemoveListener(OnEnableInputBlocker);
        }

		private void OnLoadingCompleted(BootEvent bootEvent)
		{
		    // Boot events of other types are ignored and leave the registration in place.
		    if (bootEvent.Type == BootEventType.LoadingCompleted) {
                Messenger.Default.Unregister<BootEvent> (this, OnLoadingCompleted);
				_tabEventDispatcher.OnCloseCompose.Invoke();
				_tabEventDispatcher.OnCloseFeed.Invoke();
				_tabEventDispatcher.OnCloseFriendList.Invoke();
				_tabEventDispatcher.OnCloseGifting.Invoke();
            }
		}
		
		/// <summary>
		/// The clicked message is not used; a fight started from the feed leads to the friends tab.
		/// </summary>
		private void OnFightMessageClicked(Message message)
		{
			ShowFriends();
		}
        
        private void OnReplyMessageClicked(Message message)
        {
            // Matches the sender against the cached friends. If friends have not been retrieved
            // yet, or the sender is not among them, the reply click does nothing.
            var friend = _friends.Find(f => f.Id == message.SenderId);
            if (friend != null)
            {
                ShowCompose(friend);   
            }
        }
        
        private void OnEnableInputBlocker(bool enable)
        {
            _inputBlockerGO.SetActive(enable);
        }
	
		private void OnMessageSent(Friend friend, string message)
		{
			ShowFriends();
		}
		
		private void OnGiftSent(Friend friend, Gear gear)
		{
			// Reports the gift with the current friend count before returning to the friends tab.
			DataTracker.Instance.OnGift(gear, _friends.Count);
			ShowFriends();
		}
		
		/// <summary>
		/// Paints the feed tab active, opens the feed with the cached messages and closes the
		/// compose, friend list and gifting panels.
		/// </summary>
		public void ShowFeed()
		{
			ToggleTabColors(true);
			_tabEventDispatcher.OnOpenFeed.Invoke(_messages);
			_tabEventDispatcher.OnCloseCompose.Invoke();
			_tabEventDispatcher.OnCloseFriendList.Invoke();
			_tabEventDispatcher.OnCloseGifting.Invoke();
		}
		
		/// <summary>
		/// Works like ShowFeed, but for the friends tab and the cached friends.
		/// </summary>
		public void ShowFriends()
		{
			ToggleTabColors(false);
			_tabEventDispatcher.OnOpenFriendList.Invoke(_friends);
			_tabEventDispatcher.OnCloseCompose.Invoke();
			_tabEventDispatcher.OnCloseFeed.Invoke();
			_tabEventDispatcher.OnCloseGifting.Invoke();
		}

		private void RefreshMessages(IEnumerable<Message> messages)
		{
			_messages.Clear();
			// Sorts newest reception date first and breaks ties by the larger Id. For example, two
			// messages with the same date and Ids 5 and 7 are listed as 7, then 5. The feed is
			// then reopened with the new list.
			_messages = messages.OrderByDescending(m => m.ReceptionDate).ThenByDescending(m => m.Id).ToList();
			_tabEventDispatcher.OnOpenFeed.Invoke(_messages);
		}

		private void MessageUpdated(Message message)
		{
			// Copies the update onto the cached entry with the same Id. The feed is reopened even
			// when no entry matches.
			var messageInList = _messages.Find(m => m.Id == message.Id);
			if (messageInList != null) {
				messageInList.Update(message);
			}
			_tabEventDispatcher.OnOpenFeed.Invoke(_messages);
		}
		
		private void RefreshFriends(IEnumerable<Friend> friends)
		{
			_friends = friends.ToList();
		}
		
		private void ShowBattle(Friend friend)
		{
			_fightEventDispatcher.OnStartFight.Invoke(friend);
		}
		
		private void ShowCompose(Friend friend)
		{
			// Opens compose in text mode and closes only the friend list; ShowGifting does the
			// same in gift mode.
			_tabEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Text);
			_tabEventDispatcher.OnCloseFriendList.Invoke();
		}
		
		private void ShowGifting(Friend friend)
		{
			_tabEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Gift);
			_tabEventDispatcher.OnCloseFriendList.Invoke();
		}
		
		private void ToggleTabColors(bool isFeed)
		{
			// When isFeed is true, the feed sprite and label get the active colours and the
			// friends ones get the inactive colours; false swaps them. The negated condition for
			// the inactive label gives the same pairing.
			var activeTabSprite = isFeed ? _feedTabSprite : _friendsTabSprite;
			var inactiveTabSprite = isFeed ? _friendsTabSprite : _feedTabSprite;
			var activeTabLabel = isFeed ? _feedTabLabel : _friendsTabLabel;
			var inactiveTabLabel = !isFeed ? _feedTabLabel : _friendsTabLabel;
			
			activeTabSprite.color = _activeTabSpriteColor;
			inactiveTabSprite.color = _inactiveTabSpriteColor;
			activeTabLabel.gradientTop = _activeTabTextTopGradientColor;
			activeTabLabel.gradientBottom = _activeTabTextBottomGradientColor;
			inactiveTabLabel.gradientTop = _inactiveTabTextTopGradientColor;
			inactiveTabLabel.gradientBottom = _inactiveTabTextBottomGradientColor;
		}
	}
}
