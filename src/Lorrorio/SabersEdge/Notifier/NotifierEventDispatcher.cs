/*
 * Holds one ChangeNotifierStatusEvent, created with the dispatcher and exposed read-only, so every
 * component given this dispatcher subscribes to and raises the same event object.
 */
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Notifier
{
    public class NotifierEventDispatcher
    {
        private ChangeNotifierStatusEvent _onChangeNotifierStatus = new ChangeNotifierStatusEvent();
        public NotifierEventDispatcher() {}

        #region Getters
        public ChangeNotifierStatusEvent OnChangeNotifierStatus
        {
            get{ return _onChangeNotifierStatus; }
        }
        #endregion Getters

    }
}
