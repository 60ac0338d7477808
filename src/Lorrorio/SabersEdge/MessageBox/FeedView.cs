/*
 * Lists the player's messages as pooled rows in a grid when the feed tab opens, and returns the
 * rows to the pool when it closes. Once the tab dispatcher is assigned, it drives PopulateFeed and
 * Close. Each row receives the feed and fight dispatchers and then its message. Rows are ordered
 * in two passes: text, survey and subscription messages with the newest id first, then every other
 * message in the order given.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class FeedView : MonoBehaviour, IFeedView
    {
        [SerializeField] private UIGrid _grid;

        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;

        /// <summary>
        /// Rows currently spawned, in display order; Close despawns them and clears the list.
        /// </summary>
        private List<MessageItemView> _messageViews = new List<MessageItemView>();

        private bool _opened = false;

        ITabSelectionEventDispatcher IFeedView.TabEventDispatcher
        {
            get
            {
                return _tabEventDispatcher;
            }
            // Assigning the tab dispatcher subscribes the feed's open and close handlers;
            // OnDestroy removes them from this same instance.
            set
            {
                _tabEventDispatcher = value;
                _tabEventDispatcher.OnOpenFeed.AddListener(PopulateFeed);
                _tabEventDispatcher.OnCloseFeed.AddListener(Close);
            }
        }

        IFeedEventDispatcher IFeedView.FeedEventDispatcher
        {
            get
            {
                return _feedEventDispatcher;
            }
            set
            {
                _feedEventDispatcher = value;
            }
        }

        IFightEventDispatcher IFeedView.FightEventDispatcher
        {
            get
            {
                return _fightEventDispatcher;
            }
            set
            {
                _fightEventDispatcher = value;
            }
        }

        private void OnDestroy()
        {
            _tabEventDispatcher.OnOpenFeed.RemoveListener(PopulateFeed);
            _tabEventDispatcher.OnCloseFeed.RemoveListener(Close);
        }

        private void PopulateFeed(IEnumerable<Message> messages)
        {
            // Despawns any rows from an earlier open first, so repeated opens never stack
            // duplicate rows.
            Close();

            _opened = true;
            gameObject.SetActive(true);

            // The message sequence is enumerated twice, once per pass. Example: a Text message
            // with id 2, a Survey with id 5 and a message of another type with id 9 give rows in
            // the order 5, 2, 9.
            foreach(Message message in messages.OrderByDescending(m => m.Id))
            {
                if (message.Type == MessageType.Text || 
                    message.Type == MessageType.Survey ||
                    message.Type == MessageType.Subscription)
                {
                    _messageViews.Add(CreateMessageView(message));
                }
            }

            foreach (Message message in messages)
            { 
                if (!(message.Type == MessageType.Text ||
                    message.Type == MessageType.Survey ||
                    message.Type == MessageType.Subscription))
                {
                    _messageViews.Add(CreateMessageView(message));
                }
            }

            // Indices follow the final order, so the rows in the example above get 0, 1 and 2.
            for(int i = 0; i < _messageViews.Count; i++)
            {
                _messageViews[i].SetIndex(i);
            }

            // The grid is laid out once, after all rows are parented under it.
            _grid.Reposition();
        }

        private MessageItemView CreateMessageView(Message message)
        {
            // Rows come from the WorldUI pool rather than from Instantiate, and Close hands them
            // back with Despawn.
            Transform objectTransform = PoolManager.Pools[Pools.WorldUI].Spawn("Prefab_UI_MessageItemView");
            objectTransform.ReParent(_grid.transform);
            MessageItemView messageItem = objectTransform.GetComponent<MessageItemView>();
            
            ((IMessageItemView)messageItem).FeedEventDispatcher = _feedEventDispatcher;
            ((IMessageItemView)messageItem).FightEventDispatcher = _fightEventDispatcher;
            ((IMessageItemView)messageItem).Init(message);

            return messageItem;
        }

        private void Close()
        {
            _opened = false;

            foreach (MessageItemView messageItem in _messageViews)
            {
                // Each row goes back to the same pool it was spawned from.
                PoolManager.Pools[Pools.WorldUI].Despawn(messageItem.transform);
            }
            _messageViews.Clear();

            gameObject.SetActive(false);
        }
    }
}
