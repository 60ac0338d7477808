/*
 * A clickable tab that reports each click as its integer index through TabSelectedEvent, so a
 * controller can tell tabs apart. Initialize must run first. It caches the button and sprite,
 * wires the click, and sets the labels, the enabled state and the width. Until then the other
 * setters do nothing, except UpdateNotifier, which reads the button.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

namespace Lorrorio.SabersEdge
{
    [RequireComponent(typeof(UIButton))]
    [RequireComponent(typeof(UISprite))]
    [RequireComponent(typeof(BoxCollider))]
    public class UITab : MonoBehaviour
    {
        private int _index;
        private UIButton _button;
        private UISprite _sprite;
        [SerializeField]
        private UILabel _label;
        [SerializeField]
        private UILabel _disabledLabel;
        [SerializeField]
        private GameObject _notifier;
        /// <summary>
        /// Raised with this tab's index on each click; OnDestroy removes all of its listeners.
        /// </summary>
        private TabSelectedEvent _onTabClicked = new TabSelectedEvent();
        public TabSelectedEvent OnTabClicked
        {
            get
            {
                return _onTabClicked;
            }
        }

        void OnDestroy()
        {
            _onTabClicked.RemoveAllListeners();
            if (_button != null)
            {
                _button.onClick.Clear();
            }
        }

        public void Initialize(int index, string title, float width, bool enabled)
        {
            // The null check means the lookup and click registration happen only once, so calling
            // Initialize again does not add a second delegate.
            if (_button == null)
            {
                _button = GetComponent<UIButton>();
                _sprite = GetComponent<UISprite>();
                EventDelegate del = new EventDelegate(OnTabClick);
                _button.onClick.Add(del);
            }

            _button.isEnabled = enabled;
            _index = index;
            _label.gameObject.SetActive(enabled);
            if (_disabledLabel != null)
            {
                _disabledLabel.gameObject.SetActive(!enabled);
            }

            if (enabled)
            {
                _label.text = title;
            }
            else if (_disabledLabel != null)
            {
                _disabledLabel.text = title;
            }

            // A width of -1 keeps the sprite's current width; any other value is truncated to int,
            // so 120.7 becomes 120.
            if (width != -1)
            {
                _sprite.width = (int)width;
            }
        }

        public void SetColor(Color stateColor)
        {
            if (_button != null)
            {
                _button.defaultColor = stateColor;
            }
        }

        public void SetDepth(int depth)
        {
            if (_sprite != null)
            {
                _sprite.depth = depth;
            }
        }

        private void OnTabClick()
        {
            _onTabClicked.Invoke(_index);
        }

        public void EnableTab(bool enable)
        {
            if (_button != null)
            {
                _button.isEnabled = enable;
            }
        }

        public void UpdateNotifier(bool enabled)
        {
            if (_notifier != null)
            {
                // The notifier shows only when requested and the tab is enabled, so a disabled tab
                // keeps it hidden.
                _notifier.SetActive(enabled && _button.isEnabled);
            }
        }
    }

    /// <summary>
    /// UnityEvent that carries a tab index, marked Serializable so Unity can serialize it.
    /// </summary>
    [Serializable]
    public class TabSelectedEvent : UnityEvent<int>
    {
    }
}
