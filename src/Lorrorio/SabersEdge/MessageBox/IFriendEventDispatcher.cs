/*
 * Friend dispatcher exposing read-only compose, battle and send-gift click events.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFriendEventDispatcher
    {
        ComposeClickedEvent OnComposeClicked { get; }
        BattleClickedEvent OnBattleClicked { get; }
        SendGiftClickedEvent OnSendGiftClicked { get; }
    }
}
