/*
 * Wires the store together in Awake. It creates one event dispatcher, gets the store service from
 * the service locator, finds the store view, spawns the insufficient-funds popup and creates the
 * controller on a new child object, and hands the same dispatcher to each of them. UI components
 * from other screens also receive that dispatcher if they are found in the scene. All these parts
 * then communicate only through the one shared instance. OnCloseStore fires last, so the store
 * starts closed.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Localization;
using Lorrorio.SabersEdge;
using Lorrorio.GST;
using Lorrorio.IAP;

namespace Lorrorio.SabersEdge.Store
{
	public class StoreContext : MonoBehaviour
	{
		[SerializeField] private GameObject _insufficientFundsPopupPrefab;

		private IStoreEventDispatcher _eventDispatcher;
		private IStoreService _service;
		private IStoreView _view;
		private IStoreController _controller;
		private IInsufficientFundsPopupView _insufficientFundsView;

		private void Awake ()
		{
			//
			// Create Event Dispatcher
			//
			_eventDispatcher = new StoreEventDispatcher ();

			//
			// Create Service
			//
			_service = ServiceLocator.Get<IStoreService> ();

			//
			// Create View
			//
			_view = FindObjectOfType<StoreView>();
			// A StoreView must be in the scene when Awake runs, because its result is used here
			// without the check applied to the optional components below.
			_view.StoreEventDispatcher = _eventDispatcher;

			//
			// Create Insufficcient Funds Popup View
			//
			GameObject go = Instantiate (_insufficientFundsPopupPrefab) as GameObject;
			go.ReParent (this.transform.parent);

			_insufficientFundsView = go.GetComponent<InsufficientFundsPopupView> ();
			// Setting the dispatcher is what subscribes the popup's open handlers, so this must
			// happen before any open event is raised.
			_insufficientFundsView.StoreEventDispatcher = _eventDispatcher;

			//
			// Create Controller
			//
			GameObject controllerGO = new GameObject ("MessageBoxController");
			controllerGO.transform.SetParent (this.transform);
			// The controller needs both the dispatcher and the service before it can turn view
			// events into service calls.
			_controller = controllerGO.AddComponent<StoreController> ();
			_controller.StoreEventDispatcher = _eventDispatcher;
			_controller.StoreService = _service;

            // FindObjectOfType returns the first active instance only, so a screen that is
            // inactive at this moment, or a second instance of the same type, gets no dispatcher.
            UICurrencyDisplayComponent currencyDisplay = FindObjectOfType<UICurrencyDisplayComponent>();
            if (currencyDisplay != null) currencyDisplay.StoreEventDispatcher = _eventDispatcher;

            UIEndCombatComponent endCombat = FindObjectOfType<UIEndCombatComponent>();
            if (endCombat != null) endCombat.StoreEventDispatcher = _eventDispatcher;

            UIGatchaComponent gatcha = FindObjectOfType<UIGatchaComponent>();
            if (gatcha != null) gatcha.StoreEventDispatcher = _eventDispatcher;

            UIWorldBannerComponent worldBanner = FindObjectOfType<UIWorldBannerComponent>();
            if (worldBanner != null) worldBanner.StoreEventDispatcher = _eventDispatcher;

            UIPrefightScreenComponent prefight = FindObjectOfType<UIPrefightScreenComponent>();
            if (prefight != null) prefight.StoreEventDispatcher = _eventDispatcher;

            UICharacterScreenDetailsSkillsComponent characterSkills = FindObjectOfType<UICharacterScreenDetailsSkillsComponent>();
            if (characterSkills != null) characterSkills.StoreEventDispatcher = _eventDispatcher;

            UIUpgradePanelComponent upgradeScreen = FindObjectOfType<UIUpgradePanelComponent>();
            if (upgradeScreen != null) upgradeScreen.StoreEventDispatcher = _eventDispatcher;

            UIPopupPromotion promotionPopup = FindObjectOfType<UIPopupPromotion>();
            if (promotionPopup != null) promotionPopup.StoreEventDispatcher = _eventDispatcher;

			// This is invoked after all the wiring above, so every listener registered during
			// Awake receives the initial close.
			_eventDispatcher.OnCloseStore.Invoke ();
		}
	}
}
