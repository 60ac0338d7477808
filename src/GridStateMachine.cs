using System.Collections.Generic;

/// <summary>
/// Holds the grid's states and passes the tile drags to the current one. ChangeState enters a state
/// without leaving the current one; FinishState leaves the current one, which picks the next.
/// </summary>
public class GridStateMachine
{
    private readonly GridManager _gridManager;
    private readonly Dictionary<GridState, GridStateBase> _states;

    private GridState _currentStateType = GridState.Disabled;
    private GridStateBase _currentState;

    public GridStateMachine(GridManager gridManager)
    {
        _gridManager = gridManager;
        _states = new Dictionary<GridState, GridStateBase>
        {
            {GridState.Idle, new GridStateIdle(this)},
            {GridState.Destruction, new GridStateDestruction(this)},
            {GridState.Dropoff, new GridStateDropoff(this)},
            {GridState.Generation, new GridStateGeneration(this)},
            {GridState.Reinforcement, new GridStateReinforcement(this)},
            {GridState.Disabled, new GridStateDisabled(this)},
        };

        EConnectivityEvents.TileDragStartedEvent += OnTileDragStarted;
        EConnectivityEvents.TileDragUpdatedEvent += OnTileDragUpdated;
        EConnectivityEvents.TileDragStoppedEvent += OnTileDragStopped;
        EConnectivityEvents.DragStoppedEvent += OnDragStopped;
    }

    public GridManager GridManager
    {
        get { return _gridManager; }
    }

    public GridState CurrentState
    {
        get { return _currentStateType; }
    }

    /// <summary>
    /// Entering the current state again takes force.
    /// </summary>
    public void ChangeState(GridState state, bool force = false)
    {
        if (_currentState != null && state == _currentStateType && !force)
        {
            return;
        }

        _currentStateType = state;
        _currentState = _states[state];
        // Announced before OnEnter, so a state that moves on at once is announced after this one.
        EGridEvents.GridStateChanged(state);
        _currentState.OnEnter();
    }

    public void FinishState()
    {
        if (_currentState != null)
        {
            _currentState.OnExit();
        }
    }

    public void Uninitialize()
    {
        EConnectivityEvents.TileDragStartedEvent -= OnTileDragStarted;
        EConnectivityEvents.TileDragUpdatedEvent -= OnTileDragUpdated;
        EConnectivityEvents.TileDragStoppedEvent -= OnTileDragStopped;
        EConnectivityEvents.DragStoppedEvent -= OnDragStopped;
    }

    private void OnTileDragStarted(SlotComponent slot)
    {
        if (_currentState != null)
        {
            _currentState.OnDragSlotStarted(slot);
        }
    }

    private void OnTileDragUpdated(SlotComponent slot)
    {
        if (_currentState != null)
        {
            _currentState.OnConnectSlot(slot);
        }
    }

    private void OnTileDragStopped(SlotComponent slot)
    {
        if (_currentState != null)
        {
            _currentState.OnDragSlotStopped(slot);
        }
    }

    private void OnDragStopped()
    {
        if (_currentState != null)
        {
            _currentState.OnDragStopped();
        }
    }
}
