/*
 * Shows the encounter's battle dialogue, if any, and moves to UpdateSpeeds when finished. With no
 * dialogue, no quest popup or a CompletedReplayable encounter, it finishes on the next frame
 * instead.
 */
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using System.Collections;

public class StageStateBattleDialogue : StageStateBase
{
    public StageStateBattleDialogue(StageStateMachine stateMachine) : base(stateMachine){}

    public override void OnEnter()
    {
        if (TransitionManager.Instance.Encounter.Dialogue == null)
        {
            new Lorrorio.Core.Task(FinishOnNextFrame());
            return;
        }

        UIPopupQuest questPopup = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");
        if (questPopup != null && TransitionManager.Instance.Encounter.State != EncounterState.CompletedReplayable)
        {
            // The handler removes itself before finishing, so a later dialogue on the same popup
            // cannot finish this state again.
            System.Action finishDialogue = null;
            finishDialogue = () =>
                {
                    questPopup.OnDialogOver -= finishDialogue;
                    _stateMachine.FinishState();
                };

            questPopup.OnDialogOver += finishDialogue;
            questPopup.ShowDialog(TransitionManager.Instance.Encounter, DialogueType.Battle);
        }
        else
        {
            new Lorrorio.Core.Task(FinishOnNextFrame());
        }
    }


    /// <summary>
    /// Finishing waits a frame, so OnEnter returns and ChangeState sends its notifications before
    /// OnExit starts the next state.
    /// </summary>
    private IEnumerator FinishOnNextFrame()
    {
        yield return null;
        _stateMachine.FinishState();
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(StageState.UpdateSpeeds);
    }
}
