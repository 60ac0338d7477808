/// <summary>
/// Plays the camera outro through the command manager and moves to Standby when the state finishes.
/// </summary>
public class StageStateCameraOutro : StageStateBase
{
    public StageStateCameraOutro(StageStateMachine stateMachine) : base(stateMachine){}

    public override void OnEnter()
    {
        _stateMachine.StageManager.CommandManager.PlayCameraOutro();
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(StageState.Standby);
    }
}
