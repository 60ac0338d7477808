/*
 * Defines the stage states and a machine that holds one object per state and switches between
 * them. ChangeState enters a state and then reports it to the player manager and through
 * EStageEvents. FinishState only runs the current state's OnExit, and each concrete OnExit picks
 * the successor by calling ChangeState.
 */
using System.Collections.Generic;

public enum StageState
{
	SceneOpen,
	GameStartIntro,
	BattleDialogue,
	Idle,
	Action,
	CameraIntro,
	CameraOutro,
	UpdateSpeeds,
	GameOver,
	Standby
}

public abstract class StageStateBase
{
    protected StageStateMachine _stateMachine;

    public abstract void OnEnter();
    public abstract void OnExit();

    protected StageStateBase(StageStateMachine stateMachine)
    {
        _stateMachine = stateMachine;
    }
}

public class StageStateMachine
{
	private readonly StageManager _stageManager;
	
	private StageState _currentStateType;
	private StageStateBase _currentState;

	private Dictionary<StageState, StageStateBase> _states;

    public StageStateMachine(StageManager stageManager)
    {
        _stageManager = stageManager;
        // Every StageState value has an entry, so the lookup in ChangeState always finds one.
        // State objects are created once and reused on each visit.
        _states = new Dictionary<StageState, StageStateBase>
        {
            {StageState.SceneOpen, new StageStateSceneOpen(this)},
            {StageState.BattleDialogue, new StageStateBattleDialogue(this)},
            {StageState.GameStartIntro, new StageStateGameStartIntro(this)},
            {StageState.Action, new StageStateAction(this)},
            {StageState.CameraIntro, new StageStateCameraIntro(this)},
            {StageState.CameraOutro, new StageStateCameraOutro(this)},
            {StageState.Idle, new StageStateIdle(this)},
            {StageState.Standby, new StageStateStandby(this)},
            {StageState.GameOver, new StageStateGameOver(this)},
            {StageState.UpdateSpeeds, new StageStateUpdateSpeeds(this)}
        };
    }

    public StageManager StageManager { get { return _stageManager; } }

    public StageState CurrentState { get { return _currentStateType; } }

    /// <summary>
    /// ChangeState never calls OnExit on the state it replaces, so a direct jump skips the old
    /// state's exit work. If OnEnter changes state itself, the inner state's notifications run
    /// before this call's.
    /// </summary>
    public void ChangeState(StageState state)
    {
        _currentStateType = state;
        _currentState = _states[state];
        _currentState.OnEnter();

        // PlayerManager is null until InitializeEncounter runs, including during the SceneOpen
        // change made in StageManager's constructor.
        if (_stageManager.PlayerManager != null)
        {
            _stageManager.PlayerManager.OnStageStateChanged(state);
        }

        EStageEvents.StageStateChanged(state);
    }

    public void FinishState()
    {
        if (_currentState != null)
        {
            _currentState.OnExit();
        }
    }
}
