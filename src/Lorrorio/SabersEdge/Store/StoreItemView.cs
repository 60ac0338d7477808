/*
 * One purchasable entry in the store list. It holds an IAPItem and fills its icon, banner, tag,
 * title and price from that item in Init. A click shows a waiting indicator and raises
 * OnIAPItemClicked with the item. Any successful or failed purchase event on the dispatcher clears
 * the indicator. OnDespawned and OnDestroy remove those listeners again. The dispatcher and the
 * item must both be set before Init or a click.
 */
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Store
{
	public class StoreItemView : MonoBehaviour, IStoreItemView
	{
		#region Serialized members
		[SerializeField] private UISprite _iconSprite;
		[SerializeField] private UILabel _tagTextLabel;
		[SerializeField] private UILabel _bannerLabel;
		[SerializeField] private UILabel _titleLabel;
		[SerializeField] private GameObject _bannerRoot;
		[SerializeField] private UISprite _bannerBg;
		[SerializeField] private GameObject _tagRoot;
		[SerializeField] private GameObject _highlightedBG;
		[SerializeField] private UIRewardScroller _rewardScroller;
		[SerializeField] private UILabel _buttonLabel;
		[SerializeField] private UIWaitingResponseComponent _waitingResponseComponent;
		#endregion
		
		#region Private members
		
		private IStoreEventDispatcher _storeEventDispatcher;
		private IAPItem _iapItem;
		
		#endregion
		
		#region IStoreItemView implementation
		
		IStoreEventDispatcher IStoreItemView.StoreEventDispatcher
		{
			get { return _storeEventDispatcher; }
			// The listener ignores which item the purchase was for, so any purchase result clears
			// this entry's waiting indicator, not only its own.
			set { _storeEventDispatcher = value; 
				_storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseCompleted);
				_storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseCompleted);
			}
		}
		
		IAPItem IStoreItemView.IAPItem
		{
			get { return _iapItem; }
			set { _iapItem = value; }
		}
		
		#endregion
		
		public void Init()
		{
			// The reward scroller is set up before the visual-data check, so rewards still show
			// when the item has no IAPVisual.
			_rewardScroller.Initialize (_iapItem.Reward, false);
			
			IAPVisual iapVisual = _iapItem.IAPVisual;
			
			// Without visual data, the banner, tag, title, icon and price label all keep whatever
			// they showed before.
			if (iapVisual == null)
			{
				return;
			}

			_bannerRoot.SetActive(iapVisual.HasBanner);
			_bannerBg.color = iapVisual.BannerColorUnity;
			
			_tagRoot.SetActive(iapVisual.TagEnabled);
			_highlightedBG.SetActive (iapVisual.HighlightedBackgroud);
			
			// The localized tag value is inserted as {0} into the localized tag text; for example,
			// a text format "{0} extra" with a value localizing to "20%" shows "20% extra". An
			// empty TagText gives an empty label whatever the value is.
			string tagValue = string.IsNullOrEmpty (iapVisual.TagValue) ? string.Empty : Localization.Localization.GetString (iapVisual.TagValue);
			_tagTextLabel.text = string.IsNullOrEmpty(iapVisual.TagText)? string.Empty : string.Format (Localization.Localization.GetString(iapVisual.TagText), tagValue);
			
			_bannerLabel.text = string.IsNullOrEmpty(iapVisual.BannerText)? string.Empty : Localization.Localization.GetString(iapVisual.BannerText);
			_titleLabel.text = string.IsNullOrEmpty (iapVisual.PackName) ? string.Empty : Localization.Localization.GetString(iapVisual.PackName);
			// FormattedPrice is the store price copied onto the item when StoreService retrieves
			// items.
			_buttonLabel.text = _iapItem.FormattedPrice;
			_iconSprite.spriteName = iapVisual.PackIconCurrencySprite;
		}
		
		public void OnIAPItemClicked()
		{
			_waitingResponseComponent.EnableWaiting (true);
			
			_storeEventDispatcher.OnIAPItemClicked.Invoke (_iapItem);
		}
		
		private void OnPurchaseCompleted (IAPItem item)
		{
			_waitingResponseComponent.EnableWaiting (false);
		}
		
		/// <summary>
		/// Dropping the subscriptions and the waiting overlay lets a reused instance start idle;
		/// assigning the dispatcher again adds the listeners back.
		/// </summary>
		private void OnDespawned()
		{
			if (_storeEventDispatcher != null)
			{
				_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
				_storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
			}

			if(_waitingResponseComponent != null)
			{
				_waitingResponseComponent.EnableWaiting (false);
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
	}
}
