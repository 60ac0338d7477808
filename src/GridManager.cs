using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// Runs the fight's grid. On the player's turn the grid is Idle and takes links; a consumed link
/// becomes the linking characters' commands and ends the turn, while the grid clears, drops and
/// refills its tiles (Destruction, Dropoff, Generation) and then waits, Disabled. Once the stage's
/// actions are done (Standby) the grid evaluates: exotic tiles on a bottom row are collected, a
/// reinforcement comes in for every enemy defeated (Reinforcement), and the commands this gave are
/// handed to the stage before the stage state is finished.
/// </summary>
public class GridManager
{
    private const string kGridId = "Grid";
    private const string kGridPrefabPath = "Gameplay/Prefabs/Prefab_Grid";

    private StageManager _stageManager;
    private GridComponent _gridComponent;
    private GridCameraComponent _cameraComponent;
    private GridStateMachine _stateMachine;
    private CharacterComponent _activeCharacter;
    private CommandGroup _evaluationCommandGroup = new CommandGroup();
    private readonly List<CharacterComponent> _watchedAICharacters = new List<CharacterComponent>();
    private readonly List<CharacterComponent> _comboCharacters = new List<CharacterComponent>();
    private int _aiCharactersDefeated;
    private bool _forceCombo;

    public event Action<List<SlotComponent>> ConnectionUpdatedEvent = slots => {};
    public event Action ConnectionCancelledEvent = () => {};

    public StageManager StageManager
    {
        get { return _stageManager; }
        set { _stageManager = value; }
    }

    public GridComponent GridComponent
    {
        get { return _gridComponent; }
    }

    public GridCameraComponent CameraComponent
    {
        get { return _cameraComponent; }
    }

    public GridStateMachine StateMachine
    {
        get { return _stateMachine; }
    }

    public GridState GridState
    {
        get { return _stateMachine != null ? _stateMachine.CurrentState : GridState.Disabled; }
    }

    /// <summary>
    /// The player's character whose turn it is.
    /// </summary>
    public CharacterComponent ActiveCharacter
    {
        get { return _activeCharacter; }
    }

    /// <summary>
    /// The face in view.
    /// </summary>
    public GridFaceComponent ActiveFace
    {
        get { return _gridComponent != null && _gridComponent.CurrentCubeFace != null ? _gridComponent.CurrentCubeFace.Face : null; }
    }

    /// <summary>
    /// In force-combo mode a link is only consumed once it went through every standing character's
    /// face (ForceComboEnd).
    /// </summary>
    public bool ForceCombo
    {
        get { return _forceCombo; }
        set { _forceCombo = value; }
    }

    public bool ForceComboEnd
    {
        get
        {
            int standingFaces = _gridComponent.Faces.Count(face => face.CharacterComponent != null && !face.CharacterComponent.IsDefeated());
            return _gridComponent.ConnectivityController.ConnectedFacesCount >= standingFaces;
        }
    }

    /// <summary>
    /// The grid cannot be turned by hand while it is not waiting for a link or is linking a combo
    /// by itself.
    /// </summary>
    public bool RotationLocked
    {
        get { return GridState != GridState.Idle || (_gridComponent != null && _gridComponent.ConnectivityController.InAutoCombo); }
    }

    /// <summary>
    /// The stage's flag for the evaluation of drop-offs and reinforcements.
    /// </summary>
    public bool Evaluating
    {
        get { return _stageManager != null && _stageManager.Evaluating; }
        set
        {
            if (_stageManager != null)
            {
                _stageManager.Evaluating = value;
            }
        }
    }

    /// <summary>
    /// Enemies defeated since the last evaluation, each owing a reinforcement.
    /// </summary>
    public int AICharactersDefeated
    {
        get { return _aiCharactersDefeated; }
        set { _aiCharactersDefeated = value; }
    }

    /// <summary>
    /// Commands given by the grid (exotic tiles, reinforcements) until the evaluation hands them to
    /// the stage.
    /// </summary>
    public CommandGroup EvaluationCommandGroup
    {
        get { return _evaluationCommandGroup; }
    }

    /// <summary>
    /// Builds the grid for the encounter: one face per player character, filled from the grid
    /// configuration named after the encounter when the data has one, else from a random seed.
    /// </summary>
    public void Initialize(Encounter encounter)
    {
        _gridComponent = RegisterComponent.GetComponent<GridComponent>(kGridId);
        if (_gridComponent == null)
        {
            _gridComponent = CreateGrid();
        }
        if (_gridComponent.GetComponent<InGameInputs>() == null)
        {
            _gridComponent.gameObject.AddComponent<InGameInputs>();
        }

        _cameraComponent = UnityEngine.Object.FindObjectOfType<GridCameraComponent>();
        if (_cameraComponent == null)
        {
            var cameraObject = new GameObject("GridCamera");
            cameraObject.transform.parent = _gridComponent.transform;
            cameraObject.transform.localPosition = new Vector3(0f, 0f, -15f);
            cameraObject.AddComponent<Camera>();
            _cameraComponent = cameraObject.AddComponent<GridCameraComponent>();
        }

        List<CharacterComponent> characters = _stageManager.PlayerManager.PlayerCharacters.ToList();
        _gridComponent.Initialize(this, characters);
        FillFaces(encounter);

        _gridComponent.ReinforcementsToIntroduce = _stageManager.PlayerManager.ReinforcementCharacters.Count;
        _gridComponent.UpdateReinforcementsPanel();

        foreach (CharacterComponent character in _stageManager.PlayerManager.EnemyCharacters.Concat(_stageManager.PlayerManager.ReinforcementCharacters))
        {
            if (!_watchedAICharacters.Contains(character))
            {
                character.CharacterDefeatedEvent += OnAICharacterDefeated;
                _watchedAICharacters.Add(character);
            }
        }

        EGridEvents.ExoticTileConsumedEvent += OnExoticTileConsumed;
        EGridEvents.ExoticTileFeedbackCompletedEvent += OnExoticTileFeedbackCompleted;
        EGridEvents.ReinforcementEvent += OnReinforcement;
        EHUDEvents.MoveCellClickedEvent += OnMoveCellClicked;
        EHUDEvents.CameoClickedEvent += OnCameoClicked;
        EStageEvents.StageStateChangedEvent += OnStageStateChanged;

        _stateMachine = new GridStateMachine(this);
    }

    private GridComponent CreateGrid()
    {
        var prefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, kGridPrefabPath, null) as GameObject;
        GameObject gridObject = prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab) : new GameObject();
        gridObject.name = kGridId;

        GridComponent grid = gridObject.GetComponent<GridComponent>();
        if (grid == null)
        {
            grid = gridObject.AddComponent<GridComponent>();
        }
        RegisterComponent register = gridObject.GetComponent<RegisterComponent>();
        if (register == null)
        {
            register = gridObject.AddComponent<RegisterComponent>();
        }
        register.Id = kGridId;
        return grid;
    }

    private void FillFaces(Encounter encounter)
    {
        GridConfiguration configuration = null;
        IDataService dataService = ServiceLocator.Get<IDataService>();
        if (dataService != null && dataService.GridConfigurations != null && encounter != null)
        {
            configuration = dataService.GridConfigurations.FirstOrDefault(g => g.Id == encounter.Id);
        }

        GridFaceComponent[] faces = _gridComponent.Faces;
        for (int i = 0; i < faces.Length; i++)
        {
            if (configuration != null && configuration.FaceConfigurations != null && i < configuration.FaceConfigurations.Count)
            {
                faces[i].InitializeGrid(configuration.FaceConfigurations[i].Seed, configuration.FaceConfigurations[i].ForcedTypes);
            }
            else
            {
                faces[i].InitializeGrid(UnityEngine.Random.Range(0, int.MaxValue), null);
            }
        }
    }

    public void Uninitialize()
    {
        foreach (CharacterComponent character in _watchedAICharacters)
        {
            if (character != null)
            {
                character.CharacterDefeatedEvent -= OnAICharacterDefeated;
            }
        }
        _watchedAICharacters.Clear();

        EGridEvents.ExoticTileConsumedEvent -= OnExoticTileConsumed;
        EGridEvents.ExoticTileFeedbackCompletedEvent -= OnExoticTileFeedbackCompleted;
        EGridEvents.ReinforcementEvent -= OnReinforcement;
        EHUDEvents.MoveCellClickedEvent -= OnMoveCellClicked;
        EHUDEvents.CameoClickedEvent -= OnCameoClicked;
        EStageEvents.StageStateChangedEvent -= OnStageStateChanged;

        if (_stateMachine != null)
        {
            _stateMachine.Uninitialize();
        }
    }

    /// <summary>
    /// Loading is over: the grid waits, disabled, for the player's first turn.
    /// </summary>
    public void OnLoadingCompleted()
    {
        if (_stateMachine == null)
        {
            return;
        }
        _stateMachine.ChangeState(GridState.Disabled, true);
        ViewCurrentFace();
    }

    /// <summary>
    /// Shows the character's face and opens the grid to the player's links.
    /// </summary>
    public void SetPlayerCharacterTurn(CharacterComponent character)
    {
        _activeCharacter = character;
        if (character != null && character.GridFace != null)
        {
            _gridComponent.UpdateCurrentGridFace(character.GridFace);
        }
        ViewCurrentFace();
        _stateMachine.ChangeState(GridState.Idle, true);
    }

    /// <summary>
    /// Makes the face in view the one that takes touches.
    /// </summary>
    public void ViewCurrentFace()
    {
        if (_gridComponent != null && _gridComponent.CurrentCubeFace != null)
        {
            _gridComponent.UpdateGridFrameFaces(_gridComponent.CurrentCubeFace.Face);
        }
    }

    public void Rotate(BoardDirection.EBoardDirection direction)
    {
        _gridComponent.Rotate(direction);
    }

    /// <summary>
    /// The link has just crossed onto another face: the flames of every character it reached light up.
    /// </summary>
    public void ConnectionCombo()
    {
        List<SlotComponent> slots = _gridComponent.ConnectivityController.ConnectedSlots;
        if (slots.Count == 0 || slots[slots.Count - 1].IsEmpty)
        {
            return;
        }

        TileType tileType = slots[slots.Count - 1].Tile.TileType;
        UnityEngine.Color color = tileType.ConnectionColorData != null ? tileType.ConnectionColor : UnityEngine.Color.white;
        foreach (GridFaceComponent face in slots.Select(slot => slot.Face).Distinct())
        {
            CharacterComponent character = face.CharacterComponent;
            if (character != null && !_comboCharacters.Contains(character))
            {
                _comboCharacters.Add(character);
                Messenger.Default.Send(new ComboFXEvent(FXEventType.Started, character.Character, color, tileType.AbilityType));
            }
        }
    }

    /// <summary>
    /// The link was consumed: its commands go to the stage, the grid clears its tiles and the turn ends.
    /// </summary>
    public void ConnectionConsumed()
    {
        _comboCharacters.Clear();

        ComboInfo comboInfo = _gridComponent.ConnectivityController.LastComboInfo;
        if (comboInfo != null && comboInfo.Connections.Count > 0)
        {
            if (comboInfo.Connections.Count > 1)
            {
                DataTracker.Instance.OnCombo(comboInfo);
            }
            _stageManager.AddCommands(_stageManager.CommandManager.CommandCrafter.CreateCommands(comboInfo));
        }

        _stateMachine.ChangeState(GridState.Destruction);
        EStageEvents.FinishStageState();
    }

    public void ConnectionCancelled()
    {
        _comboCharacters.Clear();
        ConnectionCancelledEvent();
    }

    /// <summary>
    /// Reinforcement commands waiting in the evaluation group, each taking a character off the bench.
    /// </summary>
    public int GetQueuedDismissJoinCommand()
    {
        return _evaluationCommandGroup.CommandList.Count(command => command is ReinforcementBaseCommand && command.State == ECommandState.Pending);
    }

    /// <summary>
    /// Ends an evaluation with nothing left to bring in: the grid waits, disabled, and the commands
    /// of the evaluation go to the stage before the stage state is finished.
    /// </summary>
    public void FinishEvaluation()
    {
        Evaluating = false;
        _aiCharactersDefeated = 0;

        _stateMachine.ChangeState(GridState.Disabled);

        if (_evaluationCommandGroup.CommandList.Count > 0)
        {
            _evaluationCommandGroup.IsSequential = true;
            _stageManager.AddCommands(_evaluationCommandGroup);
        }

        EStageEvents.FinishStageState();
    }

    public void OnConnectionUpdated(List<SlotComponent> connectedSlots)
    {
        ConnectionUpdatedEvent(connectedSlots);
    }

    /// <summary>
    /// The stage finished its actions: the grid evaluates at once when it is at rest, or when its
    /// refill ends.
    /// </summary>
    private void OnStageStateChanged(StageState state)
    {
        if (state != StageState.Standby || _stateMachine == null)
        {
            return;
        }

        // A group handed to the stage (made sequential then) is not reused.
        if (_evaluationCommandGroup.IsSequential)
        {
            _evaluationCommandGroup = new CommandGroup();
        }

        if (GridState == GridState.Idle || GridState == GridState.Disabled)
        {
            _gridComponent.ConnectivityController.Clear(true);
            _stateMachine.ChangeState(GridState.Dropoff);
        }
    }

    private void OnAICharacterDefeated(CharacterComponent character)
    {
        _aiCharactersDefeated++;
    }

    private void OnExoticTileConsumed(GridFaceComponent face, ETileTypeId type, int value)
    {
        BaseExoticCommand command = _stageManager.CommandManager.CommandCrafter.CraftExoticCommand(face.CharacterComponent, type, value);
        if (command != null)
        {
            _evaluationCommandGroup.AddCommand(command);
        }
    }

    /// <summary>
    /// An extra action's feedback ended: the fighter who collected the tile plays the next turn again.
    /// </summary>
    private void OnExoticTileFeedbackCompleted(ETileTypeId type, int value)
    {
        BaseCommand command = _evaluationCommandGroup.CommandList.FirstOrDefault(c => c is ExtraActionCommand && c.State == ECommandState.Started);
        if (type == ETileTypeId.EXOTIC_EXTRA_ACTION && command != null)
        {
            _stageManager.PlayerManager.ExtraTurnCharacter = command.Character;
        }
    }

    private void OnReinforcement(GridFaceComponent face, bool dismiss)
    {
        CommandCrafter crafter = _stageManager.CommandManager.CommandCrafter;
        if (dismiss)
        {
            _evaluationCommandGroup.AddCommand(crafter.CraftReinforcementDismissCommand(face.CharacterComponent));
        }
        else
        {
            _evaluationCommandGroup.AddCommand(crafter.CraftReinforcementJoinCommand(face.CharacterComponent));
        }
    }

    /// <summary>
    /// A character dragged to a cell in the top view moves there: the move is the turn's action.
    /// The face in view is the dragged character's.
    /// </summary>
    private void OnMoveCellClicked(BoardCell cell)
    {
        if (_stageManager.CurrentStageState != StageState.Idle || _stageManager.PlayerManager.IsCurrentPlayerAI || GridState != GridState.Idle)
        {
            return;
        }

        GridFaceComponent face = ActiveFace;
        if (face == null || face.CharacterComponent == null || !face.CharacterComponent.BuffModifiers.CanMove())
        {
            return;
        }

        _gridComponent.ConnectivityController.Clear(true);
        _stageManager.AddCommands(_stageManager.CommandManager.CommandCrafter.CraftMoveCommands(face.CharacterComponent, cell));
        _stateMachine.ChangeState(GridState.Disabled);
        EStageEvents.FinishStageState();
    }

    /// <summary>
    /// Clicking a player character's cameo shows that character's face.
    /// </summary>
    private void OnCameoClicked(CameoComponent cameo)
    {
        if (RotationLocked || cameo == null || cameo.CharComp == null || cameo.CharComp.GridFace == null)
        {
            return;
        }
        _gridComponent.UpdateCurrentGridFace(cameo.CharComp.GridFace);
        ViewCurrentFace();
    }
}
