/*
 * Shows a popup that offers Facebook login, with save-description text chosen by platform. Callers
 * open it with a FacebookLocation, which is stored and reported to DataTracker when login is
 * tapped; the login itself is handed to the UISocialComponent found in the scene. Login, skip, the
 * back button and any screen opened through the world map dispatcher all go through Close. Close
 * hides the root, raises OnPopupClosed and unregisters from the back-button handler. Start calls
 * Close, so the popup begins hidden.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;

namespace Lorrorio.SabersEdge.Social
{
    public class UIFacebookLoginPopupComponent : MonoBehaviour, IBackButtonListener
    {
        [SerializeField]
        private GameObject _root;

        [SerializeField]
        private UILabel _saveDescLabel;

        [SerializeField]
        private string _saveDescAndroidLocKey;

        [SerializeField]
        private string _saveDescIOSLocKey;

        /// <summary>
        /// Starts with an empty delegate, so Close can invoke the event without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action OnPopupClosed = () => {};

        private UISocialComponent _socialComponent;

        private FacebookLocation _location;

        private IWorldMapEventDispatcher _worldMapEventDispatcher;
        public IWorldMapEventDispatcher WorldMapEventDispatcher
        {
            get
            {
                return _worldMapEventDispatcher;
            }
            // Each assignment subscribes OnScreenOpened to the new dispatcher, so opening any menu
            // screen closes this popup; OnDestroy removes that listener.
            set
            {
                _worldMapEventDispatcher = value;
                _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            }
        }

        private void Start()
        {
            _socialComponent = FindObjectOfType<UISocialComponent>();
            // Android gets the Android key; every other platform gets the iOS key.
            if (Application.platform == RuntimePlatform.Android)
            {
                _saveDescLabel.text = Lorrorio.Localization.Localization.GetString(_saveDescAndroidLocKey);
            } 
            else
            {
                _saveDescLabel.text = Lorrorio.Localization.Localization.GetString(_saveDescIOSLocKey);
            }
            // Closing here also raises OnPopupClosed and removes the back-button listener, even
            // though the popup was never opened.
            Close();
        }
            
        private void OnDestroy()
        {
            _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
        }

        public void OnFacebookLoginClicked()
        {
            DataTracker.Instance.OnFacebookLoginTapped(_location);
            // Uses TriggerFacebookLoginClicked so UISocialComponent does not log a second tap
            // under its Settings location; this tap was already tracked with _location.
            _socialComponent.TriggerFacebookLoginClicked();
            Close();
        }

        public void OnSkip()
        {
            Close();
        }

        private void OnScreenOpened(MenuType type)
        {
            Close();
        }

        public void Open(FacebookLocation location)
        {
            _location = location;
            _root.SetActive(true);
            // The back-button listener is registered only while the popup is open and removed
            // again in Close.
            BackButtonHandlerComponent.Instance.AddListener(this);
        }

        public void Close()
        {
            _root.SetActive(false);
            OnPopupClosed();
            BackButtonHandlerComponent.Instance.RemoveListener(this);
        }

        public void OnBackButton()
        {
            Close();
        }
    }
}
