/*
 * Sets up the world-map scene at startup. It creates one world-map event dispatcher and gives that
 * same instance to every participant: the main camera's drag component, the UI views found in the
 * scene, the promotion manager and a controller it creates itself. Sharing one dispatcher lets
 * input, views and controller communicate without referencing each other. Each lookup expects its
 * object to be present; a missing one makes the following assignment throw, which stops the rest
 * of the wiring.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapContext : MonoBehaviour
    {
        private IWorldMapEventDispatcher _worldMapEventDispatcher;

        private UIMainMenuComponent _mainMenuView;
        private UIWorldBannerComponent _bannerView;
        private UIWorldOverviewMenuComponent _worldSelectionView;
        private UIGatchaComponent _gatchaView;
        private UICharacterScreenComponent _characterScreenView;
        private UIUpgradePanelComponent _upgradeView;
        private UIMessageBoxComponent _messageBoxView;
        private UIPrefightScreenComponent _prefightView;
        private UIQuestNavigationView _questNavigationView;
        private Social.UIFacebookLoginPopupComponent _facebookPopup;

        private IWorldMapController _worldMapController;
		private CameraDrag _drag;

        void Start() 
        {
            // Created first, because every assignment below passes this same instance.
            _worldMapEventDispatcher = new WorldMapEventDispatcher();

            // Camera.main finds the camera tagged MainCamera; CameraDrag must be on that camera,
            // or the next line throws.
            _drag = Camera.main.GetComponent<CameraDrag>();
            _drag.WorldMapEventDispatcher = _worldMapEventDispatcher;

            // FindObjectOfType returns a single active instance, so if several objects of a type
            // exist, only one of them is wired.
            _mainMenuView = FindObjectOfType<UIMainMenuComponent>();
            _mainMenuView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _bannerView = FindObjectOfType<UIWorldBannerComponent>();
            _bannerView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _worldSelectionView = FindObjectOfType<UIWorldOverviewMenuComponent>();
            _worldSelectionView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _gatchaView = FindObjectOfType<UIGatchaComponent>();
            _gatchaView.WorldMapEventDispatcher = _worldMapEventDispatcher; 

            _characterScreenView = FindObjectOfType<UICharacterScreenComponent>();
            _characterScreenView.WorldMapEventDispatcher = _worldMapEventDispatcher; 

            _upgradeView = FindObjectOfType<UIUpgradePanelComponent>();
            _upgradeView.WorldMapEventDispatcher = _worldMapEventDispatcher; 

            _messageBoxView = FindObjectOfType<UIMessageBoxComponent>();
            _messageBoxView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _prefightView = FindObjectOfType<UIPrefightScreenComponent>();
            _prefightView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _facebookPopup = FindObjectOfType<Social.UIFacebookLoginPopupComponent>();
            _facebookPopup.WorldMapEventDispatcher = _worldMapEventDispatcher;

            _facebookPopup = FindObjectOfType<Social.UIFacebookLoginPopupComponent>();
            _facebookPopup.WorldMapEventDispatcher = _worldMapEventDispatcher;
			
			_questNavigationView = FindObjectOfType<UIQuestNavigationView>();
			_questNavigationView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            // These views are wired through locals only, because the context keeps no reference to
            // them afterwards.
            UIWorldMapEventListener worldMapEventListener = FindObjectOfType<UIWorldMapEventListener>();
            worldMapEventListener.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIDailyBountiesButtonView dailyBountiesButton = FindObjectOfType<UIDailyBountiesButtonView>();
            dailyBountiesButton.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIDailyBountiesView dailyBountiesView = FindObjectOfType<UIDailyBountiesView>();
            dailyBountiesView.WorldMapEventDispatcher = _worldMapEventDispatcher;

            UIPromotionButtonView promotionButton = FindObjectOfType<UIPromotionButtonView>();
            promotionButton.WorldMapEventDispatcher = _worldMapEventDispatcher;

            // The promotion manager is reached through its singleton instead of a scene lookup.
            PromotionManager.Instance.WorldMapEventDispatcher = _worldMapEventDispatcher;

            // The controller is not a scene object: it lives on a new GameObject parented under
            // this context, so destroying the context also destroys the controller.
            GameObject emptyController = new GameObject("WorldMapController");
            emptyController.transform.SetParent(this.transform);

            // AddComponent runs the controller's Awake at once, before the dispatcher is assigned
            // on the next line, so Awake cannot use the dispatcher.
            _worldMapController = emptyController.AddComponent<WorldMapController>();
            _worldMapController.WorldMapEventDispatcher = _worldMapEventDispatcher;
        }
    }
}
