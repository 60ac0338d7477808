/*
 * All the wiring happens in one pass inside Awake. Each dispatcher is created once, and that same
 * instance goes to every view found in the scene that uses it, so an event raised by one view
 * reaches the others and the controller. The controller is built last and subscribes to its
 * dispatchers inside its setters. The subscription controller then sits on the controller's object
 * and shares the subscription dispatcher, which is how its refresh requests reach
 * MessageBoxController.
 */
using Lorrorio.SabersEdge.Notifier;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// Builds the message box as the scene starts (registered as "MessageBox"): the dispatchers,
    /// shared by every view of the box, the inbox badge and the controller; the controller, with
    /// the message service; and the subscription checks that ask for new messages.
    /// </summary>
    public class MessageBoxContext : MonoBehaviour
    {
        /// <summary>
        /// Each dispatcher is created in Awake and never replaced afterwards; the objects it is
        /// handed to keep their own references to it.
        /// </summary>
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private IFriendDataEventDispatcher _friendDataEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        private ITabSelectionEventDispatcher _tabSelectionEventDispatcher;
        /// <summary>
        /// Goes only to the controller and the subscription controller, never to a view; its
        /// refresh event triggers MessageBoxController.RefreshMessages.
        /// </summary>
        private SubscriptionDispatcher _subscriptionDispatcher;

        private MessageBoxController _messageBoxController;

        /// <summary>
        /// Set once the context has woken.
        /// </summary>
        public MessageBoxController MessageBoxController
        {
            // Null before this component's Awake has run.
            get { return _messageBoxController; }
        }

        /// <summary>
        /// Views missing from the scene are skipped. The registered services are used when there
        /// are any, else the backend ones.
        /// </summary>
        private void Awake()
        {
            _messageDataEventDispatcher = new MessageDataEventDispatcher();
            _friendDataEventDispatcher = new FriendDataEventDispatcher();
            _friendEventDispatcher = new FriendEventDispatcher();
            _fightEventDispatcher = new FightEventDispatcher();
            _feedEventDispatcher = new FeedEventDispatcher();
            _tabSelectionEventDispatcher = new TabSelectionEventDispatcher();
            _subscriptionDispatcher = new SubscriptionDispatcher();

            // FindObjectOfType returns a single active object of the type, so only one view of
            // each type is wired.
            IMessageBoxView messageBoxView = FindObjectOfType<MessageBoxView>();
            if (messageBoxView != null)
            {
                messageBoxView.MessageDataEventDispatcher = _messageDataEventDispatcher;
                messageBoxView.FriendDataEventDispatcher = _friendDataEventDispatcher;
                messageBoxView.FriendEventDispatcher = _friendEventDispatcher;
                messageBoxView.TabEventDispatcher = _tabSelectionEventDispatcher;
                messageBoxView.FightEventDispatcher = _fightEventDispatcher;
                messageBoxView.FeedEventDispatcher = _feedEventDispatcher;
            }

            IFeedView feedView = FindObjectOfType<FeedView>();
            if (feedView != null)
            {
                feedView.TabEventDispatcher = _tabSelectionEventDispatcher;
                feedView.FeedEventDispatcher = _feedEventDispatcher;
                feedView.FightEventDispatcher = _fightEventDispatcher;
            }

            IFriendListView friendListView = FindObjectOfType<FriendListView>();
            if (friendListView != null)
            {
                friendListView.TabEventDispatcher = _tabSelectionEventDispatcher;
                friendListView.FriendEventDispatcher = _friendEventDispatcher;
            }

            IComposeView composeView = FindObjectOfType<ComposeView>();
            if (composeView != null)
            {
                composeView.MessageDataEventDispatcher = _messageDataEventDispatcher;
                composeView.TabEventDispatcher = _tabSelectionEventDispatcher;
                composeView.FriendEventDispatcher = _friendEventDispatcher;
            }

            IGiftingView giftingView = FindObjectOfType<GiftingView>();
            if (giftingView != null)
            {
                giftingView.MessageDataEventDispatcher = _messageDataEventDispatcher;
                giftingView.TabEventDispatcher = _tabSelectionEventDispatcher;
            }

            // The popup's DataEventDispatcher property receives the message data dispatcher.
            IMessagePopupView popupView = FindObjectOfType<MessagePopupView>();
            if (popupView != null)
            {
                popupView.DataEventDispatcher = _messageDataEventDispatcher;
                popupView.FeedEventDispatcher = _feedEventDispatcher;
            }

            // The notifier receives only the message data dispatcher, so it hears the same message
            // events as the views.
            NotifierController notifier = FindObjectOfType<NotifierController>();
            if (notifier != null)
            {
                notifier.MessageDataEventDispatcher = _messageDataEventDispatcher;
            }

            // A child, so the controller goes with this context.
            GameObject controllerGO = new GameObject("MessageBoxController");
            controllerGO.transform.SetParent(this.transform);
            // The controller's OnDestroy removes listeners only for the dispatchers that were set,
            // so destroying it before the setters below run leaves nothing dangling.
            _messageBoxController = controllerGO.AddComponent<MessageBoxController>();

            // The cast is needed because the controller implements these setters explicitly; the
            // subscribing setters add a listener on every assignment, so each is assigned exactly
            // once, here.
            IMessageBoxController controller = _messageBoxController;
            controller.MessageDataEventDispatcher = _messageDataEventDispatcher;
            controller.FriendDataEventDispatcher = _friendDataEventDispatcher;
            controller.FightEventDispatcher = _fightEventDispatcher;
            controller.FeedEventDispatcher = _feedEventDispatcher;
            controller.TabSelectionEventDispatcher = _tabSelectionEventDispatcher;
            controller.SubscriptionDispatcher = _subscriptionDispatcher;
            // Set after the dispatchers, but the handlers call the service without a null check,
            // so it must be in place before any of those events fire.
            controller.MessageService = ServiceLocator.Get<IMessageService>() ?? new MessageService();

            ISubscriptionService subscriptionService = ServiceLocator.Get<ISubscriptionService>() ?? new SubscriptionService();
            // Initialize gets the same subscription dispatcher the controller subscribed to above,
            // so its refresh requests go straight to the controller; as a component on the
            // controller's object, it is destroyed along with it.
            controllerGO.AddComponent<SubscriptionController>().Initialize(subscriptionService, _subscriptionDispatcher);
        }
    }
}
