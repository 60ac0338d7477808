/*
 * Fills a grid with one instantiated row per friend when the friend-list tab opens, and destroys
 * the rows when it closes. Once the tab dispatcher is assigned, it drives PopulateFriends and
 * Close. Each row gets the friend dispatcher and then its friend.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class FriendListView : MonoBehaviour, IFriendListView
    {
        [SerializeField] private UIGrid _grid;
        [SerializeField] private Transform _friendItemViewPrefab;

        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;

        /// <summary>
        /// Rows built by the current open; Close destroys them and empties the list.
        /// </summary>
        private List<FriendItemView> _friendViews = new List<FriendItemView>();

        private bool _opened = false;

        ITabSelectionEventDispatcher IFriendListView.TabEventDispatcher
        {
            get
            {
                return _tabEventDispatcher;
            }
            // Subscribing happens on assignment, and OnDestroy removes the same two listeners from
            // this instance.
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenFriendList.AddListener(PopulateFriends);
                _tabEventDispatcher.OnCloseFriendList.AddListener(Close);
            }
        }

        IFriendEventDispatcher IFriendListView.FriendEventDispatcher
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
            _tabEventDispatcher.OnOpenFriendList.RemoveListener(PopulateFriends);
            _tabEventDispatcher.OnCloseFriendList.RemoveListener(Close);
        }

        private void PopulateFriends(IEnumerable<Friend> friends)
        {
            // A second open without a Close in between is ignored, so the existing rows stay and
            // the new friend sequence is not read.
            if(_opened)
            {
                return;
            }

            _opened = true;
            gameObject.SetActive(true);

            foreach(Friend friend in friends)
            {
                // Rows are made from the prefab with Instantiate, not from a pool, so Close must
                // Destroy them.
                Transform friendViewTransform = Instantiate(_friendItemViewPrefab) as Transform;
                friendViewTransform.ReParent(_grid.transform);
                FriendItemView friendView = friendViewTransform.GetComponent<FriendItemView>();
                ((IFriendItemView)friendView).FriendEventDispatcher = _friendEventDispatcher;
                ((IFriendItemView)friendView).Friend = friend;

                _friendViews.Add(friendView);
            }

            _grid.Reposition();
        }

        private void Close()
        {
            // Clearing the flag lets the next open build the list again.
            _opened = false;

            foreach(FriendItemView friendView in _friendViews)
            {
                Destroy(friendView.gameObject);
            }
            _friendViews.Clear();

            gameObject.SetActive(false);
        }
    }
}
