/*
 * Holds one instance each of the compose, battle and send-gift click events, created with the
 * dispatcher and exposed only through IFriendEventDispatcher, so every view handed this dispatcher
 * raises and hears the same events.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public class FriendEventDispatcher : IFriendEventDispatcher
    {
        #region Fields

        private ComposeClickedEvent _onComposeClicked = new ComposeClickedEvent();
        private BattleClickedEvent _onBattleClicked = new BattleClickedEvent();
        private SendGiftClickedEvent _onSendGiftClicked = new SendGiftClickedEvent();

        #endregion

        #region Properties

        ComposeClickedEvent IFriendEventDispatcher.OnComposeClicked { get { return _onComposeClicked; } }

        BattleClickedEvent IFriendEventDispatcher.OnBattleClicked { get { return _onBattleClicked; } }

        SendGiftClickedEvent IFriendEventDispatcher.OnSendGiftClicked { get { return _onSendGiftClicked; } }

        #endregion
    }
}
