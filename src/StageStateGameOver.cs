/// <summary>
/// Plays the game-over camera; its exit is empty, so finishing leaves the machine here.
/// </summary>
public class StageStateGameOver : StageStateBase
{
    public StageStateGameOver(StageStateMachine stateMachine) : base(stateMachine){}

    public override void OnEnter()
    {
        _stateMachine.StageManager.CommandManager.PlayCameraGameOver();
    }

    public override void OnExit()
    {
    }
}
