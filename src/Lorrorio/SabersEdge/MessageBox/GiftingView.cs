/*
 * Shows or hides a gifting panel in response to the tab dispatcher's gifting open and close
 * events, and keeps the friend passed to the latest open. The subscription is made when the tab
 * dispatcher is assigned and removed in OnDestroy.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class GiftingView : MonoBehaviour, IGiftingView
    {
        private Friend _friend;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private ITabSelectionEventDispatcher _tabEventDispatcher;

        IMessageDataEventDispatcher IGiftingView.MessageDataEventDispatcher
        {
            get
            {
                return _messageDataEventDispatcher;
            }
            set
            {
                _messageDataEventDispatcher = value;
            }
        }
        ITabSelectionEventDispatcher IGiftingView.TabEventDispatcher
        {
            get
            {
                return _tabEventDispatcher;
            }
            // Open and Close respond to tab events only from this assignment on.
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenGifting.AddListener(Open);
                _tabEventDispatcher.OnCloseGifting.AddListener(Close);
            }
        }

        private void OnDestroy()
        {
            _tabEventDispatcher.OnOpenGifting.RemoveListener(Open);
            _tabEventDispatcher.OnCloseGifting.RemoveListener(Close);
        }

        private void Open(Friend friend)
        {
            gameObject.SetActive(true);

            _friend = friend;
        }
        /// <summary>
        /// Hides the panel; the stored friend is kept until the next open replaces it.
        /// </summary>
        private void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
