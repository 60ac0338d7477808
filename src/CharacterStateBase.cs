/// <summary>
/// Base for all character states. The constructor stores the owning machine and reads the sequence
/// manager from the registered GameplayManager, so that manager must be registered before any state
/// machine is built.
/// </summary>
public abstract class CharacterStateBase
{
    protected CharacterStateMachine _stateMachine;
    protected SequenceManager _sequenceManager;

    protected CharacterStateBase(CharacterStateMachine stateMachine)
    {
        _stateMachine = stateMachine;
        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _sequenceManager = gameplayManager.SequenceManager;
    }

    public abstract void OnEnter();

    public abstract void OnExit();
}
