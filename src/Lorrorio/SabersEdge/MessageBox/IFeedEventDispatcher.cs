/*
 * Feed dispatcher exposing seven read-only events: four click events, message open, input blocker
 * enabling and waiting for a response.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFeedEventDispatcher
    {
        MessageClickedEvent OnMessageClicked { get; }
        ReplyClickedEvent OnReplyClicked { get; }
        FightClickedEvent OnFightClicked { get; }
        ClaimClickedEvent OnClaimClicked { get; }

        MessageOpenEvent OnMessageOpen { get; }
        EnableInputBlockerEvent OnEnableInputBlocker { get; }

        MessageWaitingResponseEvent OnMessageWaitingResponse { get; }
    }
}
