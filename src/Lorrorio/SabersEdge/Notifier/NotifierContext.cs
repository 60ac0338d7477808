/*
 * Wires the notifier feature at startup. It creates one shared event dispatcher and hands it to
 * the scene's NotifierView and NotifierController, so status events raised through it reach the
 * view's listener. If either component is missing from the scene, Start throws.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Notifier
{
	public class NotifierContext : MonoBehaviour
	{
        private NotifierEventDispatcher _eventDispatcher;
        private NotifierController _controller;
        private NotifierView _view;
		#region Unity methods
        
		public NotifierContext()
        {
        }

        private void Start()
        {
            _eventDispatcher = new NotifierEventDispatcher();

            _view = FindObjectOfType<NotifierView>();
            _view.NotifierEventDispatcher = _eventDispatcher;

            _controller = FindObjectOfType<NotifierController>();
            _controller.NotifierEventDispatcher = _eventDispatcher;
        }

		#endregion Unity methods
	}
}
