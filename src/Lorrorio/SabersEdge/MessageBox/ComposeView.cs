/*
 * Shows a compose panel for one friend, either as a text message or as a gift picked from an
 * inventory grid. Once the tab dispatcher is assigned, its open and close events drive Open and
 * Close. Open records the friend and the compose type, rebuilds the single friend row and switches
 * between the message root and the gift root. Sends go out through the message-data dispatcher and
 * carry the friend stored by the latest Open, so Open must run before OnSendClicked or a gift
 * selection.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class ComposeView : MonoBehaviour, IComposeView
    {
        [SerializeField] private UIInput _inputField;
        [SerializeField] private Transform _friendViewAnchor;
        [SerializeField] private Transform _friendItemViewPrefab;
        [SerializeField] private GameObject _messageRoot;
        [SerializeField] private GameObject _giftRoot;
        [SerializeField] private UIInventoryListComponent _inventoryList;
        [SerializeField] private UIGridColumnByRatio _gridRatio;

        /// <summary>
        /// Friend chosen by the latest Open; both the text send and the gift send address it.
        /// </summary>
        private Friend _friend;
        /// <summary>
        /// The one friend row shown under the anchor; Open and Close destroy it, so at most one
        /// exists at a time.
        /// </summary>
        private FriendItemView _friendView;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;

        private ComposeType _composeType;

        IMessageDataEventDispatcher IComposeView.MessageDataEventDispatcher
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

        ITabSelectionEventDispatcher IComposeView.TabEventDispatcher
        {
            get
            {
                return _tabEventDispatcher;
            }
            // Assigning this dispatcher is what subscribes Open and Close, so the panel reacts to
            // tabs only after it is set; OnDestroy unsubscribes from this same instance.
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenCompose.AddListener(Open);
                _tabEventDispatcher.OnCloseCompose.AddListener(Close);
            }
        }

        IFriendEventDispatcher IComposeView.FriendEventDispatcher
        {
            get
            {
                return _friendEventDispatcher;
            }
            set
            {
                _friendEventDispatcher = value;
            }
        }

        private void OnDestroy()
        {
            _tabEventDispatcher.OnOpenCompose.RemoveListener(Open);
            _tabEventDispatcher.OnCloseCompose.RemoveListener(Close);
        }
        /// <summary>
        /// Reads the input text as it is at click time and raises OnMessageSent with the stored
        /// friend; the field is cleared on the next Open, not here.
        /// </summary>
        public void OnSendClicked()
        {
            string message = _inputField.value;
            _messageDataEventDispatcher.OnMessageSent.Invoke(_friend, message);
        }

        private void Open(Friend friend, ComposeType type)
        {
            gameObject.SetActive(true);

            _composeType = type;

            // Clearing first means a reopened panel never shows the previous draft.
            _inputField.value = string.Empty;

            // The row from an earlier Open is destroyed before a new one is made, so switching
            // friends still leaves a single row.
            if (_friendView != null)
            {
                Destroy(_friendView.gameObject);
                _friendView = null;
            }

            _friend = friend;
            Transform friendViewTransform = Instantiate(_friendItemViewPrefab) as Transform;
            friendViewTransform.ReParent(_friendViewAnchor);
            _friendView = friendViewTransform.GetComponent<FriendItemView>();
            ((IFriendItemView)_friendView).FriendEventDispatcher = _friendEventDispatcher;
            ((IFriendItemView)_friendView).Friend = friend;

            // Exactly one of the two roots is active for each type; for example, Gift hides the
            // message root and shows the gift root.
            _messageRoot.SetActive(_composeType == ComposeType.Text);
            _giftRoot.SetActive(_composeType == ComposeType.Gift);

            if (_composeType == ComposeType.Gift)
            {
                _inventoryList.PopulateGrid(null);
                // The listener from an earlier gift open is removed before it is added, so one
                // selection sends the gift once.
                _inventoryList.InventoryItemSelectedEvent.RemoveListener(OnGiftSelected);
                _inventoryList.InventoryItemSelectedEvent.AddListener(OnGiftSelected);

                // Refreshed after the grid is populated, so it works on the new items.
                _gridRatio.Refresh();
            }
        }

        /// <summary>
        /// Turns the picked inventory entry into its Gear and raises OnGiftSent for the stored
        /// friend, one send per selection.
        /// </summary>
        private void OnGiftSelected(UIInventoryListItemComponent itemComponent)
        {
            Gear gear = itemComponent.Gear;
            _messageDataEventDispatcher.OnGiftSent.Invoke(_friend, gear);
        }

        /// <summary>
        /// The friend row is destroyed before the panel is hidden, so a closed panel holds no row.
        /// </summary>
        private void Close()
        {
            if (_friendView != null)
            {
                Destroy(_friendView.gameObject);
                _friendView = null;
            }
            gameObject.SetActive(false);
        }
    }
}
