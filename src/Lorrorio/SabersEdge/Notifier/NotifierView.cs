/*
 * Shows or hides per-section notification badges. At Start, a separate copy of one shared prefab
 * is created for each of five inspector-configured slots, placed under that slot's anchor and
 * hidden. Once a dispatcher is assigned, the view listens to its status event and toggles the slot
 * that matches the notifier type.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Notifier
{
    public class NotifierView : MonoBehaviour
    {
        /// <summary>
        /// One badge slot: an anchor set in the inspector, plus the prefab copy that Init places
        /// under it.
        /// </summary>
        [Serializable]
        private class Notifier
        {
            [SerializeField]
            private Transform _Anchor;

            private GameObject _notifierPrefab;

            /// <summary>
            /// Must run before SetActive, since _notifierPrefab is null until then; the badge
            /// starts hidden.
            /// </summary>
            public void Init(GameObject notifierPrefab)
            {
                _notifierPrefab = notifierPrefab;
                _notifierPrefab.transform.ReParent(_Anchor);
                SetActive(false);
            }

            public void SetActive(bool active)
            {
                _notifierPrefab.SetActive(active);
            }
        }

        #region Serialized attributes
        [SerializeField]
        private GameObject _notifierPrefab = null;

        [SerializeField]
        private Notifier _navigationNotifier;

        [SerializeField]
        private Notifier _crewNotifier;

        [SerializeField]
        private Notifier _lootNotifier;

        [SerializeField]
        private Notifier _forgeNotifier;

        [SerializeField]
        private Notifier _inboxNotifier;
        #endregion Serialized attributes
        private NotifierEventDispatcher _notifierEventDispatcher;


        #region Getters
        public NotifierEventDispatcher NotifierEventDispatcher
            {
                get { return _notifierEventDispatcher; }
                // Setting this subscribes OnChangeNotifierStatus to the new dispatcher; OnDestroy
                // unsubscribes only from whichever dispatcher is current then.
                set
                {
                    _notifierEventDispatcher = value;
                    _notifierEventDispatcher.OnChangeNotifierStatus.AddListener(OnChangeNotifierStatus);
                }
            }
        #endregion Getters

        #region Unity methods

        private void OnDestroy()
            {
                _notifierEventDispatcher.OnChangeNotifierStatus.RemoveListener(OnChangeNotifierStatus);
            }

        /// <summary>
        /// Status events must not arrive before this runs, because a slot has no instance until its
        /// Init call.
        /// </summary>
        void Start()
		{
            _navigationNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _crewNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _lootNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _forgeNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
            _inboxNotifier.Init(Instantiate(_notifierPrefab) as GameObject);
        }
            #endregion Unity methods

        /// <summary>
        /// Routes a status change to the matching slot; a type with no case here is ignored.
        /// </summary>
        private void OnChangeNotifierStatus(NotifierType type,bool active)
            {
                switch(type)
                {
                    case NotifierType.Navigation:
                        _navigationNotifier.SetActive(active);
                        break;
                    case NotifierType.Crew:
						_crewNotifier.SetActive(active);
						break;
					case NotifierType.Loot:
						_lootNotifier.SetActive(active);
						break;
					case NotifierType.Forge:
						_forgeNotifier.SetActive(active);
						break;
					case NotifierType.Inbox:
						_inboxNotifier.SetActive(active);
						break;
				}
            }
    }
}
