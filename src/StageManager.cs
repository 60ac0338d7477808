/*
 * Runs a single combat stage. The constructor builds the board from a bundled prefab, starts the
 * stage state machine in SceneOpen, and subscribes to HUD and stage events that toggle the view,
 * advance or jump the machine, and end the game. InitializeEncounter must run before OnGameStart
 * and the turn and target methods, because PlayerManager stays null until then; the view and drag
 * methods need CameraManager and GridManager set through their properties. When the boot messenger
 * reports that loading completed, the machine moves to GameStartIntro. Touch input goes through
 * StartMovementDrag, UpdateMovementDrag and EndMovementDrag in that order, which share the drag
 * fields and end in a move-cell click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.AI;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Fight;
using Lorrorio.SabersEdge.Skills;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

public class StageManager
{
	/// <summary>
	/// Asset path, inside the WorldAssets bundle, of the board prefab that the constructor
	/// instantiates.
	/// </summary>
	private const string kBoardPrefabPath = "Tech/Prefabs/Prefab_board";
	
    private readonly Board _gameBoard;

    private CameraManager _cameraManager;

    private GridManager _gridManager;

    /// <summary>
    /// Backs Evaluating. StageStateStandby sets it on entry and clears it on exit only when no
    /// commands are pending.
    /// </summary>
    private bool _isEvaluatingDropOffAndReinforcement = false;

    /// <summary>
    /// True while the tactical top-down view is shown. Only TopDownViewSelected changes it, and
    /// OnMoveButtonClicked calls that method with the opposite value.
    /// </summary>
    private bool _viewingTactical = false;
    private bool _isGameOver = false;

    // Drag & drop for movement
    BoardCell _initialDragCell = null;
    /// <summary>
    /// The cell touched when the drag began, and the fighter it held. The fighter is null whenever
    /// the drag was refused, which makes the update and end calls bail out.
    /// </summary>
    CharacterComponent _draggedCharacter = null;

    /// <summary>
    /// The cell and occupant under the finger at the latest UpdateMovementDrag. EndMovementDrag
    /// uses the occupant to refuse a drop onto a character that cannot move.
    /// </summary>
    private BoardCell _dragCell = null;
    private CharacterComponent _dragToCharacter = null;

    /// <summary>
    /// Created once in the constructor and only handed out by reference through
    /// ExoticCurrencyReward; the field is never reassigned.
    /// </summary>
    private readonly Currency _exoticCurrencyRewards;
    private int _exoticLootRewards = 0;

    private CommandManager _commandManager;
    private EncounterPlayerManager _encounterPlayerManager;

    private StageStateMachine _stateMachine;

    /// <summary>
    /// Set by InitializeEncounter when the encounter id matches the configured XenolithEncounterId.
    /// </summary>
    private bool _isFinalEncounter = false;

    private bool _playerCanSelectTarget = false;

    /// <summary>
    /// When false, TopDownViewSelected ignores every request, including the move button's toggle.
    /// </summary>
    public bool CanSwitchView = true;

    // Public
    public StageManager()
    {
        _viewingTactical = false;
        // GameObject.Find returns null when no active object has this name, and the deactivation
        // is skipped in that case.
        GameObject stageCamera = GameObject.Find("*StageCamera_ToDelete");
        if (stageCamera != null)
        {
            stageCamera.SetActive(false);
        }

        _isGameOver = false;
        _isEvaluatingDropOffAndReinforcement = false;

		GameObject prefabResource      = ContentProvider.Instance.LoadBundledAsset( BundleDependencies.WorldAssets,  kBoardPrefabPath , null) as GameObject;
		GameObject board               = GameObject.Instantiate( prefabResource ) as GameObject;
        // Instantiate names the copy after the prefab with a "(Clone)" suffix; this fixed name
        // replaces that.
        board.name = "board";
        _gameBoard = board.GetComponent<Board>();
        _gameBoard.Init();

        // These are static events, so Uninitialize must remove the same handlers, or this instance
        // keeps receiving calls after the stage ends.
        EStageEvents.FinishStageStateEvent += OnFinishState;
        EStageEvents.ForceStageStateEvent += OnForceStageState;
        EHUDEvents.MoveButtonClickedEvent += OnMoveButtonClicked;
        EHUDEvents.FaceTransitionCompletedEvent += OnFaceTransitionCompleted;
        EStageEvents.GameOverEvent += OnGameOver;

        // Boot events arrive through the MVVM Light messenger rather than through the static
        // events above.
        Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);

        _exoticCurrencyRewards = new Currency();
        _exoticLootRewards = 0;

        // The machine enters SceneOpen before _commandManager exists and before any encounter is
        // set. This works because SceneOpen's OnEnter is empty and ChangeState skips the player
        // manager while it is null.
        _stateMachine = new StageStateMachine(this);
        _stateMachine.ChangeState(StageState.SceneOpen);

        _commandManager = new CommandManager();
    }

    // Properties

    public Board GameBoard { get { return _gameBoard; } }

    public bool InTopView { get { return _viewingTactical; } }

    /// <summary>
    /// Needs the CameraManager setter to have run. StageStateAction polls this every frame before
    /// it leaves the Action state.
    /// </summary>
    public bool CameraAnimationActive { get { return _cameraManager.AnimationActive; } }

    /// <summary>
    /// Write-only: the camera manager is supplied from outside after construction and is used by
    /// the view and drag methods.
    /// </summary>
    public CameraManager CameraManager { set { _cameraManager = value; } }

    public GridManager GridManager { get { return _gridManager; } set { _gridManager = value; } }

    public bool IsGameOver { get { return _isGameOver; } }

    public StageState CurrentStageState { get { return _stateMachine.CurrentState; } }

    public bool Evaluating { get { return _isEvaluatingDropOffAndReinforcement; } set { _isEvaluatingDropOffAndReinforcement = value; } }

    public CommandManager CommandManager {  get { return _commandManager; } }

    public EncounterPlayerManager PlayerManager { get { return _encounterPlayerManager; } }

    public Currency ExoticCurrencyReward { get { return _exoticCurrencyRewards; } }
    public int NbExoticLootRewards { get { return _exoticLootRewards; } set { _exoticLootRewards = value;} }

    public bool IsFinalEncounter { get { return _isFinalEncounter; } }

    public bool PlayerCanSelectTarget { get { return _playerCanSelectTarget; } set { _playerCanSelectTarget = value; } }

    public void InitializeEncounter(Encounter encounter)
    {
        _isFinalEncounter = encounter.Id == DataManager.Instance.GameConfiguration.EncounterConfiguration.XenolithEncounterId;   
        _encounterPlayerManager = new EncounterPlayerManager(encounter);
        _encounterPlayerManager.InitializeCharacterComponents();
        DataManager.Instance.SetLastEncounterPlayed(encounter);
        DataTracker.Instance.OnEncounterStarted(encounter);
    }

    public void Uninitialize()
    {
        EStageEvents.FinishStageStateEvent -= OnFinishState;
        EStageEvents.ForceStageStateEvent -= OnForceStageState;
        EHUDEvents.MoveButtonClickedEvent -= OnMoveButtonClicked;
        EHUDEvents.FaceTransitionCompletedEvent -= OnFaceTransitionCompleted;
        EStageEvents.GameOverEvent -= OnGameOver;
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);

        // Meant as the final call, since afterwards CommandManager and PlayerManager return null.
        _commandManager.Uninitialize();
        _commandManager = null;
        _encounterPlayerManager.Uninitialize();
        _encounterPlayerManager = null;
    }

    private void OnLoadingCompleted(BootEvent bootEvent)
    {
        if (bootEvent.Type == BootEventType.LoadingCompleted)
        {
            // Unregistering before the state change keeps a repeated LoadingCompleted event from
            // entering GameStartIntro again.
            Messenger.Default.Unregister<BootEvent>(this);
            _stateMachine.ChangeState(StageState.GameStartIntro);

            // Tutorials are announced from a coroutine after the end of the current frame, once
            // GameStartIntro has been entered.
            new Task(DelayedStartTutorials());
        }
    }

    public void OnGameStart()
    {
        // One GameStartInfos instance is shared by all characters of both sides and only its
        // Character field is swapped, so a trigger has to read it during its own call.
        GameStartInfos gameStartInfos = new GameStartInfos();
        gameStartInfos.StageManager = this;

        foreach (CharacterComponent characterComponent in this.PlayerManager.PlayerCharacters)
        {
            gameStartInfos.Character = characterComponent;
            characterComponent.Character.GameStartTrigger(gameStartInfos);

            // Combat init is deferred, so it runs after every character's GameStartTrigger and
            // after OnGameStartEvent has been sent.
            new Task(DelayedInitForCombat(gameStartInfos.Character));
        }

        foreach(CharacterComponent characterComponent in this.PlayerManager.EnemyCharacters)
        {
            gameStartInfos.Character = characterComponent;
            characterComponent.Character.GameStartTrigger(gameStartInfos);
            new Task(DelayedInitForCombat(gameStartInfos.Character));
        }

        Messenger.Default.Send<OnGameStartEvent>(new OnGameStartEvent());
    }

    IEnumerator DelayedStartTutorials()
    {
        yield return new WaitForEndOfFrame();
        Messenger.Default.Send<OnShowTutorialEvent>(new OnShowTutorialEvent());
    }

    IEnumerator DelayedInitForCombat(CharacterComponent characterComponent)
    {
        // After one frame, the buff health multiplier times the base combat health, truncated to
        // int, becomes the max-health modifier before InitForCombat. For example, 0.25 × 150 =
        // 37.5 gives 37, and a multiplier of 0 adds nothing.
        yield return null;

        double healthMultiplier = characterComponent.BuffModifiers.GetCombatStatsMultiplierBonus(null).Health;
        int healthModifier =  ((int)(healthMultiplier * characterComponent.Character.GetCombatStats().Health));
        characterComponent.Character.ChangeMaxHealthModifier( healthModifier );
        characterComponent.Character.InitForCombat(); 
    }

    public void AddCommands(CommandGroup command)
    {
        _commandManager.AddCommandGroup(command);
    }

    public void EnableMovementColliders( bool enabled ) {
        _gameBoard.EnableMovementColliders(enabled, _gridManager.ActiveCharacter);
    }

    public void TopDownViewSelected ( bool selected ) 	{
        // Repeated requests for the current view, and all requests while CanSwitchView is false,
        // return before the camera event is raised.
        if (_viewingTactical == selected || !CanSwitchView)
            return;

        ECameraEvents.TacticalView(selected);

        // The flag is updated after the event, so TacticalView handlers that read InTopView still
        // see the previous value.
        _viewingTactical = selected;

        EnableMovementColliders( selected );
        _cameraManager.SetTacticalCameraView(selected);
    }

    // Drag and drop
    public void StartMovementDrag(Vector3 touchPos) {
        // Reset
        _draggedCharacter = null;
        _dragCell = null;
        _dragToCharacter = null;

        // We need to have a proper z value to get raycast origin
        touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;

        var ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);

        // The start cell is kept even when it is empty or its fighter is refused. Only a non-null
        // _draggedCharacter lets the update and end calls proceed.
        _initialDragCell = _gameBoard.GetCellFromRaycast( ray );

        if (_initialDragCell != null ) {
            _draggedCharacter = _initialDragCell.Content as CharacterComponent;

            if (_draggedCharacter != null) {
                // While rotation is locked, only the active fighter can be dragged. Any other
                // fighter is cleared from _draggedCharacter and gets no drag visuals.
                if (
                    _gridManager.RotationLocked &&
                    _draggedCharacter.Character.Id != _gridManager.ActiveCharacter.Character.Id
                ) {
                    _draggedCharacter = null;
                    return;
                }

                // The grid switches to the fighter's face and shows it before the drag visuals
                // appear.
                _gridManager.GridComponent.UpdateCurrentGridFace( _draggedCharacter.GridFace );
                _gridManager.ViewCurrentFace();
                _gameBoard.ShowMovementDrag(_draggedCharacter);
                // Both the highlight and SetCanMove derive from CanMove, so a fighter that cannot
                // move is still picked up but is shown and flagged as unable to move.
                _initialDragCell.Highlight(true, !_draggedCharacter.BuffModifiers.CanMove());

                _gameBoard.SetCanMove(_draggedCharacter.BuffModifiers.CanMove());
            }
        }
    }

    public void UpdateMovementDrag(Vector3 touchPos) {

        // Highlights from the previous update are cleared first, so only the start cell and the
        // cell now hovered stay lit.
        ResetDragHighlights();

        if (_draggedCharacter == null)
            return;

        touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;

        var ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);
        _dragCell = _gameBoard.GetCellFromRaycast( ray );

        if (_dragCell != null) {
            _dragToCharacter = _dragCell.Content as CharacterComponent;

            // Over another character, moving needs both fighters to be able to move. A mobile
            // fighter hovering one that cannot move sets canMove false for both cells and for the
            // board.
            if (_dragToCharacter != null) {
                bool canMove = _draggedCharacter.BuffModifiers.CanMove() && _dragToCharacter.BuffModifiers.CanMove();

                _dragCell.Highlight(true, !canMove);
                _initialDragCell.Highlight(true, !canMove);
                _gameBoard.SetCanMove(canMove);
            } else {
                bool canMove = _draggedCharacter.BuffModifiers.CanMove();
                _dragCell.Highlight(true, !canMove);
                _initialDragCell.Highlight(true, !canMove);
                _gameBoard.SetCanMove(canMove);
            }
        } else {
            bool canMove = _draggedCharacter.BuffModifiers.CanMove();
            _initialDragCell.Highlight(true, !canMove);
            _gameBoard.SetCanMove(canMove);
        }

        // The board's drag visual follows this ray even when it hits no cell.
        _gameBoard.UpdateMovementDrag(ray);
    }

    public void EndMovementDrag(Vector3 touchPos) {

        ResetDragHighlights();

        // These checks use the occupant seen at the last UpdateMovementDrag, while the drop cell
        // below is raycast again from the release point.
        if (_draggedCharacter == null ||
            !_draggedCharacter.BuffModifiers.CanMove() ||
            (
                _dragToCharacter != null &&
                !_dragToCharacter.BuffModifiers.CanMove()
            )
        ) {
            _gameBoard.HideMovementDrag(); 
            return;
        }
        _gameBoard.HideMovementDrag();

        touchPos.z = _cameraManager.StageCamera.camera.nearClipPlane;

        var ray = _cameraManager.StageCamera.camera.ScreenPointToRay(touchPos);

        BoardCell destinationCell = _gameBoard.GetCellFromRaycast( ray );

        if (destinationCell != null) {
            // Dropping onto the dragged fighter's own cell, or onto a character that cannot move,
            // returns here without a move and leaves the drag fields set until the next
            // StartMovementDrag.
            if (
                    destinationCell.Content != null &&
                    destinationCell.Content is CharacterComponent
                )
            if ( (destinationCell.Content as CharacterComponent) == _draggedCharacter || !((CharacterComponent)destinationCell.Content).BuffModifiers.CanMove())
            {
                return;
            }

            // A valid drop raises a move-cell click for the destination and is logged. Releasing
            // off the board raises nothing but still clears the drag fields.
            EHUDEvents.MoveCellClicked(destinationCell);
            DataTracker.Instance.OnInGameCharacterMove();
        }

        _draggedCharacter = null;
        _dragCell = null;
        _dragToCharacter = null;
    }

    private void ResetDragHighlights() {
        if (_dragCell != null)
            _dragCell.Highlight(false, false);
        if (_initialDragCell != null)
            _initialDragCell.Highlight(false, false);
    }

    public void ResetActions()
    {
        int charactersActionCount = _encounterPlayerManager.GetCurrentPlayerCharacterList().Count(character => !character.IsDefeated());
    }

    /// <summary>
    /// Only this method sets IsGameOver; OnGameOver records the result without touching it.
    /// </summary>
    public void SetGameOver()
    {
        _isGameOver = true;
    }

    public void OnAICharacterDefeated()
    {
        Messenger.Default.Send(new AIEvent(AIEventType.CharacterDefeated));
        DataTracker.Instance.OnOpponentDefeated();
    }

    private void OnMoveButtonClicked()
    {
        TopDownViewSelected(!_viewingTactical);
    }

    private void OnFaceTransitionCompleted()
    {
        if (_viewingTactical)
        {
            EnableMovementColliders(_viewingTactical);
        }
    }

    private void OnForceStageState(StageState state)
    {
        _stateMachine.ChangeState(state);
    }

    private void OnFinishState()
    {
        _stateMachine.FinishState();
    }

    private void OnGameOver(EncounterCompletedResult result)
    {
        // The result is stored before the state change, and the quest database is told only on a
        // victory. The jump to GameOver skips the current state's OnExit.
        DataManager.Instance.LastGameResult = result;

        if (result.Victory == GameResult.Victory)
        {
            DataManager.Instance.QuestDatabase.DefeatEncounter(result);
        }

        _stateMachine.ChangeState(StageState.GameOver);
    }

    public void SetPlayerCharacterTurn()
    {
        CharacterComponent currentCharacter = this.PlayerManager.CurrentCharacter;
        this.GridManager.SetPlayerCharacterTurn(currentCharacter);
        currentCharacter.HealthComponent.ShowActive(true);
    }

    public void OnCharacterClicked(CharacterComponent CharacterData)
    {
        // Only a living AI character from this encounter's enemy list becomes the player's target;
        // any other click is ignored.
        if (
            !CharacterData.IsDefeated() &&
            CharacterData.IsAIPlayer &&
            this.PlayerManager.EnemyCharacters.Contains(CharacterData)
        )
        {
            this._commandManager.TargetController.PlayerTarget = CharacterData;
            // Each face then disables its invalid slots and checks its edge group against its
            // right-hand neighbour, when one exists.
            foreach (var face in this._gridManager.GridComponent.Faces)
            {
                face.DisableInvalidSlots();

                var adjacent = this._gridManager.GridComponent.GetAdjacentFace(face, BoardDirection.EBoardDirection.RIGHT);
                if (adjacent != null)
                {
                    face.CheckEdgeGroup(adjacent);
                }
            }
        }
    }

    public void UpdateEnemyTarget()
    {
        // The target is null when every player character is defeated.
        this._commandManager.TargetController.EnemyTarget = this.GetRandomPlayerCharacter();
    }

    private CharacterComponent GetRandomPlayerCharacter()
    {
        // Living forced targets take priority. With three living characters of which one is a
        // forced target, that one is always returned; with none forced, any of the three can be.
        // An empty list yields null from FirstOrDefault.
        List<CharacterComponent> targets = this._encounterPlayerManager.PlayerCharacters.Where(p => !p.IsDefeated() && p.BuffModifiers.IsForcedTarget()).ToList();
        if (targets.Count == 0)
        {
            targets = this._encounterPlayerManager.PlayerCharacters.Where(p => !p.IsDefeated()).ToList();
        }
        targets.Shuffle();
        return targets.FirstOrDefault();
    }
}
