/*
 * Shows the in-app purchase store screen and drives it entirely from a store event dispatcher.
 * Assigning the dispatcher subscribes the view to open, close, item-click and purchase-result
 * events. Opening activates the root, spawns pooled item views for the supplied items and sets up
 * a promotions tab and a currencies tab. A full-screen blocker is shown when an item is clicked
 * and hidden again on error, cancel or success. Update polls the current player's currency for the
 * label, and Close despawns every view and undoes the per-open subscriptions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Store
{
	public class StoreView : MonoBehaviour, IStoreView, IBackButtonListener
	{
		/// <summary>
		/// Open and Close both return early when this already matches, so repeated open or close
		/// events do nothing.
		/// </summary>
		private ViewState _viewState = ViewState.Closed;

		[SerializeField]
		private GameObject _root = null;

		[SerializeField]
		private GameObject _currenciesPacksGO = null;

		[SerializeField]
		private UIGrid _grid = null;

		[SerializeField]
		private UIScrollView _gridScrollView = null;

		[SerializeField]
		private GameObject _promoPacksGO = null;

		[SerializeField]
		private UITable _tablePromo = null;

		[SerializeField]
		private UIScrollView _tablePromoScrollview = null;

		[SerializeField]
		private UILabelValueTweener _hardCurrencyLabel = null;

		[SerializeField]
		private UIFullScreenInputComponent _blocker = null;

		[SerializeField]
		private UITabController _tabController = null;

		[SerializeField, Header("Prefabs")]
		private StoreItemView _itemViewPrefab = null;

		[SerializeField]
		private StoreSubscriptionItemView _subscriptionItemViewPrefab = null;

		[SerializeField]
		private StorePromotionItemView _promotionItemViewPrefab = null;

		private IStoreEventDispatcher _storeEventDispatcher;
		/// <summary>
		/// Set by Open and read again by RefreshStoreItemList after a successful purchase, which
		/// only runs while the view is open.
		/// </summary>
		private IEnumerable<IAPItem> _items = null;
		/// <summary>
		/// Last currency values seen; Update compares them every frame so the label only tweens
		/// when something changed.
		/// </summary>
		private int _soulstones = 0;
		private int _doubloons = 0;
		private UIPopup _popup = null;
		/// <summary>
		/// Every spawned item transform from both the grid and the promotion table, so
		/// ClearStoreItemList can despawn them all and SelectInitialTab can scan them.
		/// </summary>
		private List<Transform> _storeItemViews = new List<Transform>();

		#region IView implementation

		IStoreEventDispatcher IStoreView.StoreEventDispatcher
		{
			get
			{
				return _storeEventDispatcher;
			}
			set
			{
				// Each assignment adds six listeners; OnDestroy removes only the open, close and
				// purchase-successful ones.
				_storeEventDispatcher = value;
				_storeEventDispatcher.OnOpenStore.AddListener(Open);
				_storeEventDispatcher.OnCloseStore.AddListener(Close);
				_storeEventDispatcher.OnIAPItemClicked.AddListener(OnItemClicked);
				_storeEventDispatcher.OnPurchaseServiceError.AddListener(OnPurchaseError);
				_storeEventDispatcher.OnPurchaseCancelled.AddListener(OnPurchaseCancelled);
				_storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseSuccessful);
			}
		}

		#endregion

		// Engine callback
		private void Start()
		{
			_popup = RegisterComponent.GetComponent<UIPopup>("Popup");
			_root.SetActive(false);
		}

		private void Update()
		{
			Player currentPlayer = DataManager.Instance.CurrentPlayer;
			if (currentPlayer == null)
			{
				return;
			}
			// A change in either currency triggers the update, but the label shows stones only;
			// e.g. stones going from 120 to 150 tweens the label from 120 to 150.
			if ((_soulstones != currentPlayer.Inventory.Currency.Stones) || (_doubloons != currentPlayer.Inventory.Currency.Doubloons))
			{
				_soulstones = currentPlayer.Inventory.Currency.Stones;
				_doubloons = currentPlayer.Inventory.Currency.Doubloons;
				_hardCurrencyLabel.UpdateValue(_soulstones, "# ### ##0");
			}
		}

		private void OnDestroy()
		{
			_storeEventDispatcher.OnOpenStore.RemoveListener(Open);
			_storeEventDispatcher.OnCloseStore.RemoveListener(Close);
			_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseSuccessful);
		}

		private void Open(IEnumerable<IAPItem> items)
		{
			if (_viewState == ViewState.Open)
			{
				return;
			}

			_viewState = ViewState.Open;
			_root.SetActive(true);
			SetBlockerEnabled(false);
			// The value is set directly rather than tweened, so opening never animates from an old
			// cached amount.
			_soulstones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
			_hardCurrencyLabel.SetValue(_soulstones, "# ### ##0");
			_items = items;
			// These reposition handlers are removed in Close; the early return above keeps it to
			// one subscription per open.
			_tablePromo.onReposition += _tablePromoScrollview.ResetPosition;
			_tablePromoScrollview.disableDragIfFits = true;
			_grid.onReposition += _gridScrollView.ResetPosition;
			_gridScrollView.disableDragIfFits = true;
			RefreshStoreItemList();
			// Index 0 is promotions and index 1 is currencies, matching the checks in TabSelected
			// and SelectInitialTab.
			_tabController.Initialize(
				new string[] { Localization.Localization.GetString("Store_Section_Promotions"), Localization.Localization.GetString("Store_Section_Currencies") },
				new bool[] { true, true },
				true);
			_tabController.TabSelected.AddListener(TabSelected);
			SelectInitialTab();
			_storeEventDispatcher.OnStoreViewOpened.Invoke();
			BackButtonHandlerComponent.Instance.AddListener(this);
		}

		private IEnumerator TogglePromoTab()
		{
			// Waits one frame before repositioning, then deactivates and reactivates the table so
			// it runs its disable and enable handling again.
			yield return null;
			_tablePromo.Reposition();
			_tablePromo.gameObject.SetActive(false);
			_tablePromo.gameObject.SetActive(true);
		}

		private void SelectInitialTab()
		{
			bool isPromoSectionVisible = false;
			foreach (Transform itemTr in _storeItemViews)
			{
				// Only promotion item views implement this interface; other views give null and
				// are skipped.
				IPromotionTabItemView item = itemTr.GetComponent(typeof(IPromotionTabItemView)) as IPromotionTabItemView;

				if (item != null && item.IsPurchasable)
				{
					isPromoSectionVisible = true;
					break;
				}
			}
			// With no purchasable promotion among the spawned views, the currencies tab (1) is
			// selected instead.
			_tabController.OnTabClicked(isPromoSectionVisible ? 0 : 1);
			if (isPromoSectionVisible)
			{
				new Task(TogglePromoTab());
			}
		}

		private void TabSelected(int tab)
		{
			_promoPacksGO.SetActive(tab == 0);
			_currenciesPacksGO.SetActive(tab == 1);
			if (tab == 0)
			{
				_tablePromo.Reposition();
			}
			else
			{
				_grid.Reposition();
			}
		}

		#region private methods

		private void SetBlockerEnabled(bool enabled)
		{
			_blocker.gameObject.SetActive(enabled);
		}

		private void OnItemClicked(IAPItem item)
		{
			SetBlockerEnabled(true);
		}

		private void OnPurchaseError(int errorCode)
		{
			_popup.Open(
				PopupMessage.IAPPurchaseErrorTitle,
				string.Format(Localization.Localization.GetString(PopupMessage.IAPPurchaseErrorMessage), errorCode),
				PopupMessage.IAPPurchaseErrorButton);
			SetBlockerEnabled(false);
		}

		private void OnPurchaseCancelled()
		{
			SetBlockerEnabled(false);
		}

		private void OnPurchaseSuccessful(IAPItem item)
		{
			// A purchase that finishes after the store closed does not respawn views; only the
			// blocker is hidden.
			if (_viewState == ViewState.Open)
			{
				RefreshStoreItemList();
			}
			SetBlockerEnabled(false);
		}

		private void RefreshStoreItemList()
		{
			ClearStoreItemList();
			// Items are shown in ascending SortIndex order; one-time items the player has bought
			// are skipped, so a refresh after buying one removes it.
			foreach (IAPItem item in _items.OrderBy(i => i.IAPVisual.SortIndex))
			{
				if (item.CanOnlyBePurchasedOnce && DataManager.Instance.CurrentPlayer.Tracking.IapPurchasedAtLeastOnce.Contains(item.Id))
				{
					continue;
				}

				IStoreItemView storeItem;
				// None and StonePack items go into the currencies grid; Subscription and every
				// other type go into the promotion table.
				if (item.Type == IAPType.None || item.Type == IAPType.StonePack)
				{
					storeItem = CreateStoreItemView(item);
				}
				else if (item.Type == IAPType.Subscription)
				{
					storeItem = CreateStoreSubscriptionItemView(item);
				}
				else
				{
					storeItem = CreateStorePromotionItemView(item);
				}

				// Dispatcher and item must be assigned before Init so the view can use them while
				// initializing.
				storeItem.StoreEventDispatcher = _storeEventDispatcher;
				storeItem.IAPItem = item;
				storeItem.Init();
			}
			// Repositioning also fires onReposition, which resets the matching scroll view.
			_grid.Reposition();
			_tablePromo.Reposition();
		}

		private void ClearStoreItemList()
		{
			foreach (Transform tr in _storeItemViews)
			{
				// Views go back to the Store pool to be reused rather than destroyed.
				PathologicalGames.PoolManager.Pools[Pools.Store].Despawn(tr.transform);
			}
			_storeItemViews.Clear();
		}

		private IStoreItemView CreateStoreItemView(IAPItem item)
		{
			Transform tr = PathologicalGames.PoolManager.Pools[Pools.Store].Spawn(_itemViewPrefab.transform);
			tr.ReParent(_grid.transform);
			_storeItemViews.Add(tr);
			return tr.GetComponent<StoreItemView>();
		}

		private IStoreItemView CreateStoreSubscriptionItemView(IAPItem item)
		{
			Transform tr = PathologicalGames.PoolManager.Pools[Pools.Store].Spawn(_subscriptionItemViewPrefab.transform);
			tr.ReParent(_tablePromo.transform);
			_storeItemViews.Add(tr);
			return tr.GetComponent<StoreSubscriptionItemView>();
		}

		private IStoreItemView CreateStorePromotionItemView(IAPItem item)
		{
			Transform tr = PathologicalGames.PoolManager.Pools[Pools.Store].Spawn(_promotionItemViewPrefab.transform);
			tr.ReParent(_tablePromo.transform);
			_storeItemViews.Add(tr);
			return tr.GetComponent<StorePromotionItemView>();
		}

		public void Close()
		{
			if (_viewState == ViewState.Closed)
			{
				return;
			}

			// State is set first so any event raised during the teardown below sees the view as
			// closed.
			_viewState = ViewState.Closed;
			_tablePromo.onReposition -= _tablePromoScrollview.ResetPosition;
			_grid.onReposition -= _gridScrollView.ResetPosition;
			ClearStoreItemList();
			_root.SetActive(false);
			_storeEventDispatcher.OnStoreViewClosed.Invoke();
			BackButtonHandlerComponent.Instance.RemoveListener(this);
			_tabController.Clear();
		}

		#endregion

		#region IBackButtonListener

		public void OnBackButton()
		{
			Close();
		}

		#endregion
	}
}
