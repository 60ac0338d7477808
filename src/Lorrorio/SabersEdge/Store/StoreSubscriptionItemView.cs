/*
 * Fills a pooled store card for a subscription in-app purchase: Init sets the banner, tag,
 * description and icon from the item's visual settings, and the purchase button shows whether the
 * player already holds this subscription. The dispatcher and item must be assigned through
 * IStoreItemView before Init. The dispatcher's purchase success and failure events come back into
 * OnPurchaseCompleted, which hides the waiting indicator and re-checks the button.
 */
using System.Linq;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
    public class StoreSubscriptionItemView : MonoBehaviour, IPromotionTabItemView, IStoreItemView
    {
        [SerializeField]
        private UISprite _iconSprite;
        [SerializeField]
        private GameObject _tagRoot;
        [SerializeField]
        private UILabel _tagTextLabel;
        [SerializeField]
        private GameObject _bannerRoot;
        [SerializeField]
        private UILabel _bannerLabel;
        [SerializeField]
        private UISprite _bannerBg;
        [SerializeField]
        private UILabel _descLabel;
        [SerializeField]
        private UILabel _buttonLabel;
        [SerializeField]
        private UIButton _buttonSubscribe;
        [SerializeField]
        private UIWaitingResponseComponent _waitingResponseComponent;

        private IStoreEventDispatcher _storeEventDispatcher;
        private IAPItem _iapItem;

        /// <summary>
        /// Assigning subscribes OnPurchaseCompleted to both purchase success and failure; the value
        /// must be non-null, and OnDespawned and OnDestroy remove the listeners.
        /// </summary>
        IStoreEventDispatcher IStoreItemView.StoreEventDispatcher {
            get {
                return _storeEventDispatcher;
            }
            set {
                _storeEventDispatcher = value;
                _storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseCompleted);
            }
        }
        IAPItem IStoreItemView.IAPItem { get { return _iapItem; } set { _iapItem = value; } }
        public void Init()
        {
            IAPVisual iapVisual = _iapItem.IAPVisual;
            if (iapVisual == null)
            {
                return;
            }

            _bannerRoot.SetActive(iapVisual.HasBanner);
            _tagRoot.SetActive(iapVisual.TagEnabled);
            // TagValue is localized and inserted as argument {0} into the localized TagText
            // format.
            string endDate = string.IsNullOrEmpty(iapVisual.TagValue) ? string.Empty : Localization.Localization.GetString(iapVisual.TagValue);
            _tagTextLabel.text = string.IsNullOrEmpty(iapVisual.TagText) ? string.Empty : string.Format(Localization.Localization.GetString(iapVisual.TagText), endDate);
            _bannerLabel.text = string.IsNullOrEmpty(iapVisual.BannerText) ? string.Empty : Localization.Localization.GetString(iapVisual.BannerText);
            _bannerBg.color = iapVisual.BannerColorUnity;

            // Shown when rewards are missing: the first reward's stones are the daily amount and
            // the second's the total. Example: rewards of 100 and 3000 stones fill the PackName
            // format with "100" and "3000".
            string dailyEarnings = "0";
            string totalEarnings = "0";
            if (_iapItem.Subscription != null && _iapItem.Subscription.Rewards != null)
            {
                System.Collections.Generic.List<Lorrorio.SabersEdge.Data.Reward> rewards = _iapItem.Subscription.Rewards;
                if (rewards.Count >= 1)
                {
                    dailyEarnings = rewards[0].Currency.Stones.ToString();
                }
                if (rewards.Count >= 2)
                {
                    totalEarnings = rewards[1].Currency.Stones.ToString();
                }
            }
            _descLabel.text = string.IsNullOrEmpty(iapVisual.PackName) ? string.Empty : string.Format(Localization.Localization.GetString(iapVisual.PackName), dailyEarnings, totalEarnings);

            RefreshPurchaseButton();
            _iconSprite.spriteName = iapVisual.PackIconCurrencySprite;
        }

        /// <summary>
        /// True when the player has no subscriptions collection, false when no item is set,
        /// otherwise true only if no held subscription key equals the item's SubscriptionId. The
        /// subscriptions check comes first, so it returns true even with no item.
        /// </summary>
        public bool IsPurchasable
        {
            get
            {
                if (DataManager.Instance.CurrentPlayer.Subscriptions == null)
                {
                    return true;
                }
                if (_iapItem == null)
                {
                    return false;
                }
                return !DataManager.Instance.CurrentPlayer.Subscriptions.Any((s) =>
                {
                    return s.Key == _iapItem.SubscriptionId;
                });
            }
        }

        #region Button Events
        /// <summary>
        /// A click on a subscription the player already holds does not reach the dispatcher; it
        /// only refreshes the button.
        /// </summary>
        public void OnIAPItemClicked()
        {
            if (IsPurchasable)
            {
                _waitingResponseComponent.EnableWaiting(true);
                _storeEventDispatcher.OnIAPItemClicked.Invoke(_iapItem);
            }
            else
            {
                RefreshPurchaseButton();
            }
        }

        /// <summary>
        /// Shows the price and enables the button when purchasable; otherwise shows the
        /// active-subscription label, sets the disabled state and turns off the collider so clicks
        /// are not received.
        /// </summary>
        private void RefreshPurchaseButton()
        {
            if (IsPurchasable)
            {
                _buttonLabel.text = _iapItem.FormattedPrice;
                _buttonSubscribe.SetState(UIButtonColor.State.Normal, true);
                _buttonSubscribe.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                _buttonLabel.text = Localization.Localization.GetString("Store_pack_Subscription_Active_btn");
                _buttonSubscribe.SetState(UIButtonColor.State.Disabled, true);
                _buttonSubscribe.GetComponent<BoxCollider>().enabled = false;
            }
        }

        /// <summary>
        /// Runs on both success and failure; after a successful subscription IsPurchasable turns
        /// false and the button switches to its active state.
        /// </summary>
        private void OnPurchaseCompleted(IAPItem item)
        {
            _waitingResponseComponent.EnableWaiting(false);
            RefreshPurchaseButton();
        }
        #endregion

        #region POOL EVENTS
        /// <summary>
        /// Pool callback: unsubscribes from the dispatcher and hides any waiting indicator left
        /// over from a pending purchase.
        /// </summary>
        private void OnDespawned()
        {
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }
            if (_waitingResponseComponent != null)
            {
                _waitingResponseComponent.EnableWaiting(false);
            }
        }

        private void OnDestroy()
        {
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }
        }
        #endregion
    }
}
