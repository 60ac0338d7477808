/*
 * Renders one feed row from a Message and turns its button presses into feed dispatcher events
 * that carry that message. Init fills the labels and chooses the visible action button and the
 * unread marker, and SetIndex alternates the row background. Each row subscribes to the shared
 * waiting-response event and reacts only when the event's message Id matches its own.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageItemView : MonoBehaviour, IMessageItemView
	{
		[SerializeField] private UILabel _senderLabel;
		[SerializeField] private UILabel _messageLabel;
		[SerializeField] private UITexture _iconTexture;
        [SerializeField] private UISprite _buttonSprite;
        [SerializeField] private UILabel _buttonLabel;
        [SerializeField] private GameObject _customerSupportButton;
        [SerializeField] private GameObject _challengeButton;
        [SerializeField] private GameObject _giftButton;
        [SerializeField] private GameObject _replyButton;
        [SerializeField] private GameObject _newMessageGO;
        [SerializeField] private UISprite _bgSprite;
        [SerializeField] private float _bgAlphaForOddIndex;
        [SerializeField] private float _bgAlphaForEvenIndex;
        [SerializeField] private string _customerSupportMessageSenderLocKey;
        [SerializeField] private UIWaitingResponseComponent _uiWaitingResponse;
        
        private IFeedEventDispatcher _feedEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
		private Message _message;
		
		IFeedEventDispatcher IMessageItemView.FeedEventDispatcher
		{
			get
			{
                return _feedEventDispatcher;
			}
			set
			{
                _feedEventDispatcher = value;
                // Every row subscribes to this shared event. OnDestroy removes the listener and
                // checks for null first, because the dispatcher may never have been set.
                _feedEventDispatcher.OnMessageWaitingResponse.AddListener(OnWaitingResponse);
            }
		}
        
        IFightEventDispatcher IMessageItemView.FightEventDispatcher
        {
            get
            {
                return _fightEventDispatcher;
            }
            set
            {
                _fightEventDispatcher = value;
            }
        }
		
		Message IMessageItemView.Message
		{
			get
			{
				return _message;
			}
		}

        private void OnDestroy()
        {
            if (_feedEventDispatcher != null)
            {
                _feedEventDispatcher.OnMessageWaitingResponse.RemoveListener(OnWaitingResponse);
            }
        }
		
		public void Init(Message message)
		{
			_message = message;

			// These three types show a localized sender name from the serialized key; every other
			// type shows SenderId as text.
			if (_message.Type == MessageType.NONE || 
				_message.Type == MessageType.Survey || 
				_message.Type == MessageType.Subscription) {
                _senderLabel.text = (Localization.Localization.GetString(_customerSupportMessageSenderLocKey));
			}
			else {
				_senderLabel.text = _message.SenderId.ToString();
			}
			
			_messageLabel.text = _message.GetLocalizedTitle();

            // All four buttons are hidden first and only the gift or the customer support button
            // is turned back on, so challenge and reply stay hidden after Init.
            _customerSupportButton.SetActive(false);
            _challengeButton.SetActive(false);
            _giftButton.SetActive(false);
            _replyButton.SetActive(false);

            // The gift button shows only while a gift id exists and the gift is unclaimed;
            // otherwise the customer support button shows.
            if (!string.IsNullOrEmpty (_message.GiftId) && !_message.Claimed)
            {
                _giftButton.SetActive(true);   
            }
            else
            {
                _customerSupportButton.SetActive(true);    
            }
            _newMessageGO.SetActive(!_message.IsRead());
            // Icon loading is handed to a URLImage component, which must sit on the icon texture's
            // object.
            _iconTexture.GetComponent<URLImage>().SetURL(_message.SmallIconUrl);
		}

        public void Read()
        {
            _feedEventDispatcher.OnMessageClicked.Invoke(_message);
        }
        
        public void Reply()
        {
            _feedEventDispatcher.OnReplyClicked.Invoke(_message);
        }
        
        public void Fight()
        {
            _feedEventDispatcher.OnFightClicked.Invoke(_message);
        }
        
        public void Claim()
        {
            _feedEventDispatcher.OnClaimClicked.Invoke(_message);
        }

        public void SetIndex(int index)
        {
            // Picks the alpha by position. Index 1 gives (1+1)%2 == 0 and so the odd-index alpha;
            // index 0 gives 1 and so the even-index alpha.
            if((index+1)%2 == 0)
            {
                _bgSprite.alpha = _bgAlphaForOddIndex; 
            }
            else
            {
                _bgSprite.alpha = _bgAlphaForEvenIndex;
            }
        }

        private void OnWaitingResponse(Message message, bool waiting)
        {
            // All rows share the dispatcher, so only the row showing the same message Id toggles
            // its waiting indicator.
            if (message.Id == _message.Id)
            {
                _uiWaitingResponse.EnableWaiting(waiting);
            }
        }
	}

}
