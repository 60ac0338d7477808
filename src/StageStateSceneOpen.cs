/// <summary>
/// The initial state, which does no work; StageManager leaves it once loading completes.
/// </summary>
public class StageStateSceneOpen : StageStateBase
{
    public StageStateSceneOpen(StageStateMachine stateMachine) : base(stateMachine) { }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }
}
