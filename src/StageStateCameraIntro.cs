/// <summary>
/// Plays the camera intro with 2 for an AI player or 1 otherwise, then goes to Action when
/// finished.
/// </summary>
public class StageStateCameraIntro : StageStateBase
{
    public StageStateCameraIntro(StageStateMachine stateMachine) : base(stateMachine){}

    public override void OnEnter()
    {
        int nStaffs = (_stateMachine.StageManager.PlayerManager.IsCurrentPlayerAI ? 2 : 1 );
        _stateMachine.StageManager.CommandManager.PlayCameraIntro( nStaffs );
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(StageState.Action);
    }
}
