/*
 * Displays one feed message in a popup with its title, text and icon. When the message carries an
 * unclaimed gift, it also shows the reward views and a claim button. The feed dispatcher's
 * OnMessageOpen drives opening; claiming raises OnClaimMessageGift, and the popup waits for
 * OnMessageGiftClaimedResponse before closing. Long texts switch the layout to a scroll view.
 * While open, the popup is registered with the back-button handler, and the close, delete, back
 * and claim-response paths all end in Close, which tears down the reward views and unregisters.
 */
using System.Collections;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class MessagePopupView : MonoBehaviour, IMessagePopupView, IBackButtonListener
    {
        /// <summary>
        /// Fraction of the UI root height at which the text moves into a scroll view; a worked
        /// example is in Open.
        /// </summary>
        private const float _ScreenRatioMessageHeightLimit = 0.6f;

        [SerializeField] private UILabel _titleLabel;
        [SerializeField] private UILabel _messageLabel;
        [SerializeField] private URLImage _iconUrlImage;
        [SerializeField] private UIButton _claimButton;
        [SerializeField] private UIButton _closeButton;
        [SerializeField] private UIRewardComponent _currencyPrefab;
        /// <summary>
        /// Layouts for one to four reward views; each holds children named Element1 up to its
        /// count.
        /// </summary>
        [SerializeField] private GameObject _anchor1;
        [SerializeField] private GameObject _anchor2;
        [SerializeField] private GameObject _anchor3;
        [SerializeField] private GameObject _anchor4;
        [SerializeField] private UIScrollView _scrollView;
        [SerializeField] private GameObject _contentDragger;
        [SerializeField] private UISprite _frameSprite;
        [SerializeField] private UIAnchor _giftAnchor;
        [SerializeField] private GameObject _giftClaimedGO;
        [SerializeField] private UIWaitingResponseComponent _uiWaitingResponse;

        /// <summary>
        /// Message shown now, or null once closed or deleted; Close uses it to decide whether to
        /// report a close.
        /// </summary>
        private Message _message;

        private IMessageDataEventDispatcher _dataEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        /// <summary>
        /// Manual height of the UIRoot, read afresh on each Open.
        /// </summary>
        private int _uiRootHeight = 0;

        /// <summary>
        /// Reward views spawned for the current gift; Close destroys them.
        /// </summary>
        private System.Collections.Generic.List<UIRewardComponent> _giftCurrencies = new System.Collections.Generic.List<UIRewardComponent>();

        IMessageDataEventDispatcher IMessagePopupView.DataEventDispatcher
        {
            get
            {
                return _dataEventDispatcher;
            }
            // Assigning subscribes the claim-response handler; OnDestroy removes it.
            set
            {
                _dataEventDispatcher = value;
                _dataEventDispatcher.OnMessageGiftClaimedResponse.AddListener(OnGiftClaimed);
            }
        }

        IFeedEventDispatcher IMessagePopupView.FeedEventDispatcher
        {
            get
            {
                return _feedEventDispatcher;
            }
            // Assigning subscribes Open to message-open events.
            set
            {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnMessageOpen.AddListener(Open);
            }
        }

        private void OnDestroy()
        {
            _feedEventDispatcher.OnMessageOpen.RemoveListener(Open);
            _dataEventDispatcher.OnMessageGiftClaimedResponse.RemoveListener(OnGiftClaimed);
        }

        /// <summary>
        /// The deletion event and the tracking fire only while a message is shown; clearing
        /// _message before Close stops Close from also reporting a close for it.
        /// </summary>
        public void DeleteMessage()
        {
            if (_message != null)
            {
                _dataEventDispatcher.OnMessageDeleted.Invoke(_message);
                DataTracker.Instance.OnDeleteMessage(_message.Type);
                _message = null;
            }
            Close();
        }

        /// <summary>
        /// Runs whether or not a message is shown; the close is tracked only when one is.
        /// </summary>
        public void Close()
        {
            if (_message != null)
            {
                DataTracker.Instance.OnCloseMessage(_message.Type);
            }
            _message = null;
            foreach(UIRewardComponent currency in _giftCurrencies)
            {
                // DestroyImmediate removes the views now rather than at the end of the frame,
                // before a later Open can spawn new ones.
                DestroyImmediate(currency.gameObject);
            }
            _giftCurrencies.Clear();

            // All four layouts are hidden, so the next gift shows only the one that
            // DisplayGiftCurrency activates.
            _anchor1.SetActive(false);
            _anchor2.SetActive(false);
            _anchor3.SetActive(false);
            _anchor4.SetActive(false);
            gameObject.SetActive(false);

            // Clears the icon so the last texture does not show while the next URL loads.
            _iconUrlImage.SetFromTexture2D(null);

            SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
        }

        private void Open(Message message)
        {
            // Read before the type check, so even an ignored message refreshes the stored height.
            _uiRootHeight = RegisterComponent.GetComponent<UIRoot>("UIRoot").manualHeight;

            // Only text, survey and subscription messages open here; any other type returns and
            // leaves the popup state as it was.
            if (message.Type != MessageType.Text &&
                message.Type != MessageType.Survey &&
                message.Type != MessageType.Subscription)
            {
                return;
            }
            _message = message;

            string messageStr = _message.GetLocalizedDescription();
            if (_message.SubscriptionStatus != null)
            {
                // Both values are shown one-based: DayIndex 2 and DayCount 6 fill the placeholders
                // with 3 and 7.
                messageStr = string.Format(messageStr, _message.SubscriptionStatus.DayIndex + 1, _message.SubscriptionStatus.DayCount + 1);
            }

            _titleLabel.text = _message.GetLocalizedTitle();
            _messageLabel.text = messageStr;

            // The claim button and the claimed marker start hidden and both buttons enabled; the
            // gift branch below turns on whichever applies.
            _claimButton.gameObject.SetActive(false);
            _giftClaimedGO.SetActive(false);
            _claimButton.isEnabled = true;
            _closeButton.isEnabled = true;

            // Example: a manual height of 1280 gives a limit of (int)768.0 = 768, so a label 768
            // or more units tall scrolls and one of 767 does not.
            bool needScrollView = _messageLabel.height >= (int)(_ScreenRatioMessageHeightLimit * _uiRootHeight);
            _scrollView.enabled = needScrollView;
            _contentDragger.SetActive(needScrollView);

            // The frame wraps whichever element holds the text; with a gift, its bottom edge is
            // moved further down to the claim button or the claimed marker.
            _frameSprite.bottomAnchor.target = needScrollView ? _scrollView.transform : _messageLabel.transform;
            _frameSprite.topAnchor.target = needScrollView ? _scrollView.transform : _messageLabel.transform;
            _frameSprite.ResetAnchors();

            _giftAnchor.container = needScrollView ? _scrollView.gameObject : _messageLabel.gameObject;

            _messageLabel.ResizeCollider();
            if (needScrollView)
            {
                // The position reset is deferred to the next frame by the coroutine.
                new Task(RepositionScrollView());
            }
            else
            {
                // Without scrolling, the panel is put back at its origin and any SpringPanel is
                // removed, so a leftover spring animation cannot move it.
                _scrollView.panel.clipOffset = Vector2.zero;
                _scrollView.transform.localPosition = Vector3.zero;
                SpringPanel springPanel = _scrollView.GetComponent<SpringPanel>();
                if (springPanel != null)
                {
                    Destroy(springPanel);
                }
            }

            // Unclaimed with a matching reward shows the rewards and the claim button; claimed
            // shows the marker; unclaimed with no reward found in the data service shows neither.
            if (!string.IsNullOrEmpty(message.GiftId))
            {
                if (!message.Claimed)
                {
                    IDataService _DataService = ServiceLocator.Get<IDataService>();
                    Reward giftReward = _DataService.Rewards.FirstOrDefault(r => r.Id == _message.GiftId);
                    if (giftReward != null)
                    {
                        DisplayGiftCurrency(giftReward);

                        _claimButton.gameObject.SetActive(true);
                        _frameSprite.bottomAnchor.target = _claimButton.transform;
                    }
                }
                else
                {
                    _giftClaimedGO.SetActive(true);
                    _frameSprite.bottomAnchor.target = _giftClaimedGO.transform;
                }
            }

            this.gameObject.SetActive(true);
            // Registered only after the popup is active; Close removes it again.
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);

            // The icon load waits a frame; see LoadTexture.
            new Task(LoadTexture());
        }

        private IEnumerator RepositionScrollView()
        {
            yield return null;
            _scrollView.ResetPosition();
        }

        private IEnumerator LoadTexture()
        {
            // Let the children do their initialisation so they can untangle the anchors' mess
            yield return null;
            _iconUrlImage.SetURL(_message.SmallIconUrl);
        }

        /// <summary>
        /// Both buttons stay disabled and the waiting indicator shows until OnGiftClaimed, so the
        /// popup cannot be closed while the request is out.
        /// </summary>
        public void Claim()
        {
            _uiWaitingResponse.EnableWaiting(true);
            _dataEventDispatcher.OnClaimMessageGift.Invoke(_message);
            _claimButton.isEnabled = false;
            _closeButton.isEnabled = false;
        }

        /// <summary>
        /// Re-enables the buttons and closes on any response, whatever the success flag.
        /// </summary>
        private void OnGiftClaimed(Message message, bool succeded)
        {
            _uiWaitingResponse.EnableWaiting(false);
            _claimButton.isEnabled = true;
            _closeButton.isEnabled = true;
            Close();
        }

        /// <summary>
        /// Spawns the views from the currency prefab and places them in the layout matching their
        /// count. Example: a reward that yields two views activates _anchor2 and parents the views
        /// under Element1 and Element2. A reward that yields no views leaves every layout hidden.
        /// </summary>
        private void DisplayGiftCurrency(Reward reward)
        {
            foreach (UIRewardComponent currency in RewardSpawner.SpawnRewardViews(reward, _currencyPrefab.transform, RewardSpawner.Filter.All, null, false))
            {
                _giftCurrencies.Add(currency);
            }
            if (_giftCurrencies.Count == 0)
            {
                return;
            }

            GameObject container = null;

            switch (_giftCurrencies.Count)
            {
                case 1:
                    container = _anchor1;
                    break;
                case 2:
                    container = _anchor2;
                    break;
                case 3:
                    container = _anchor3;
                    break;
                case 4:
                    container = _anchor4;
                    break;
            }

            container.SetActive(true);
            for (int i = 0; i < _giftCurrencies.Count; i++)
            {
                Transform elementAnchor = container.transform.FindChild("Element" + (i + 1));

                _giftCurrencies[i].transform.ReParent(elementAnchor);
            }
        }

        /// <summary>
        /// The hardware back button acts the same as the close button.
        /// </summary>
        public void OnBackButton()
        {
            Close();
        }
    }
}
