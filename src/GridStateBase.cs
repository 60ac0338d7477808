/// <summary>
/// A state of the grid. OnEnter starts the state's work; OnExit, reached through the machine's
/// FinishState, picks the next state. Drags are ignored unless a state handles them.
/// </summary>
public abstract class GridStateBase
{
    protected readonly GridStateMachine _stateMachine;
    protected readonly GridManager _manager;
    protected readonly GridComponent _component;
    protected readonly StageManager _stageManager;
    protected readonly CameraManager _cameraManager;

    protected GridStateBase(GridStateMachine gridStateMachine)
    {
        _stateMachine = gridStateMachine;
        _manager = gridStateMachine.GridManager;
        _component = _manager.GridComponent;
        _stageManager = _manager.StageManager;

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        if (gameplayManager != null)
        {
            _cameraManager = gameplayManager.CameraManager;
        }
    }

    public abstract void OnEnter();

    public abstract void OnExit();

    public virtual void OnConnectSlot(SlotComponent slot)
    {
    }

    public virtual void OnDragSlotStarted(SlotComponent slot)
    {
    }

    public virtual void OnDragSlotStopped(SlotComponent slot)
    {
    }

    public virtual void OnDragStopped()
    {
    }
}
