/// <summary>
/// The grid waits and takes no links; leaving goes back to Idle.
/// </summary>
public class GridStateDisabled : GridStateBase
{
    public GridStateDisabled(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(GridState.Idle);
    }
}
