/// <summary>
/// Marks the stage manager as evaluating on entry. When finished, it returns to CameraIntro while
/// commands are still pending; otherwise it clears the flag and goes to UpdateSpeeds.
/// </summary>
public class StageStateStandby : StageStateBase
{
    public StageStateStandby(StageStateMachine stateMachine) : base(stateMachine) { }

    public override void OnEnter()
    {
        _stateMachine.StageManager.Evaluating = true;
    }

    public override void OnExit()
    {
        if (_stateMachine.StageManager.CommandManager.HasPendingCommands())
        {
            _stateMachine.ChangeState(StageState.CameraIntro);
        }
        else
        {
            _stateMachine.StageManager.Evaluating = false;
            _stateMachine.ChangeState(StageState.UpdateSpeeds);
        }
    }
}
