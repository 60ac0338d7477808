/*
 * Models one player action on the board as a command that moves through states. Execute leaves
 * Pending, gathers target cells, then runs the subclass's OnCommandStart once the camera settles.
 * Subclasses hook sequence triggers to OnExecuteSkill and SetClosingAnimState. Update, driven each
 * frame while the command is Started, completes it once the recorded closing animation has ended
 * and the camera is idle. Completion raises CommandCompleted for whoever owns the command. The
 * stage, sequence and camera managers are fetched once at construction from the registered
 * GameplayManager and shared by every later step.
 */
using System.Collections.Generic;

using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.TargetManaging;

using PathologicalGames;

using UnityEngine;

using System;
using System.Collections;
using System.Linq;

/// <summary>
/// The command pattern reflects the discrete actions of the players on the board
/// </summary>
public abstract class BaseCommand : IDisposable
{
    protected StageManager _stageManager;
    protected SequenceManager _sequenceManager;
    protected CameraManager _cameraManager;

    /// <summary>
    /// contains a reference to all relevant cells
    /// </summary>
    protected List<BoardCell> _targetCells;

    //Command state
    protected bool _focusCommand;
    protected int _force;
    protected bool _isCombo;
    protected float _comboBonus;
    protected TileType _tileType;
    protected ECommandState _state;
    protected CharacterComponent _character;
    protected string _sequenceID;
    protected float _elapsedTime;
    protected int _damageDone;
    protected int _closingAnimState;
    protected bool _closingAnimTriggered;
    protected int _gridMeleeTilesCount;
    protected int _gridRangedTilesCount;
    protected int _gridSpecialTilesCount;
    protected int _gridDefenseTilesCount;

    /// <summary>
    /// When false, a command whose delayed start is reached after every enemy is defeated skips
    /// OnCommandStart and completes at once.
    /// </summary>
    protected bool _executeIfAllEnemyDefeated;
    protected float _secondaryTargetsPowerRatio = 1f;
    protected int _nbPrimaryTargets = 1;

    public event System.Action CommandStarted = () => {};
    public event System.Action CommandCompleted = () => {};

    /// <summary>
    /// Builds a command without connection data. Force stays 0 and no tile type is set, so
    /// targeting falls back to TargetingType.None and ExecuteSkill does nothing.
    /// </summary>
    protected BaseCommand(CharacterComponent character)
    {
        _character = character;
        _force = 0;
        _targetCells = new List<BoardCell>();
        _focusCommand = false;
        _isCombo = false;

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _stageManager = gameplayManager.StageManager;
        _sequenceManager = gameplayManager.SequenceManager;
        _cameraManager = gameplayManager.CameraManager;
    }

    /// <summary>
    /// Copies force, combo flags, tile type and the four grid tile counts from the connection;
    /// ExecuteSkill hands these to the skill unchanged.
    /// </summary>
    protected BaseCommand(ConnectionInfo info, bool focusCommand = false)
    {
        Info = info;
        _character = info.CharacterComponent;
        _force = info.Force;
        _isCombo = info.IsCombo;
        _comboBonus = info.ComboBonus;
        _tileType = info.Type;
        _targetCells = new List<BoardCell>();
        _focusCommand = focusCommand;
        _gridMeleeTilesCount = info.GridMeleeTilesCount;
        _gridRangedTilesCount = info.GridRangedTilesCount;
        _gridSpecialTilesCount = info.GridSpecialTilesCount;
        _gridDefenseTilesCount = info.GridDefenseTilesCount;

        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        _stageManager = gameplayManager.StageManager;
        _sequenceManager = gameplayManager.SequenceManager;
        _cameraManager = gameplayManager.CameraManager;
    }

    public ECommandState State
    {
        get { return _state; }
    }

    public bool IsFocusCommand
    {
        get { return _focusCommand; }
    }

    public TileType TileType
    {
        get { return _tileType; }
    }

    public CharacterComponent Character
    {
        get { return _character; }
    }

    public bool IsRepeat { get; set; }

    public ConnectionInfo Info { get; set; }

    // populate the target
    protected abstract void PopulateCustomTarget();

    protected abstract void OnCommandStart();

    public void Dispose()
    {
        ChangeState(ECommandState.Destroyed);
    }

    /// <summary>
    /// Only Started and Completed raise events. Any other state, such as Destroyed from Dispose, is
    /// stored silently. Completing also clears the combo flag.
    /// </summary>
    protected void ChangeState(ECommandState state)
    {
        _state = state;
        switch (_state)
        {
            case ECommandState.Started:
                if (CommandStarted != null)
                {
                    CommandStarted();
                }
                break;
            case ECommandState.Completed:
                _isCombo = false;
                if (CommandCompleted != null)
                {
                    CommandCompleted();
                }
                break;
        }
    }

    /// <summary>
    /// Runs once: any state other than Pending returns early, so a repeated call after start has no
    /// effect. Targets come from the character's current cell and the tile's targeting type, and
    /// the subclass may then adjust them before the delayed start.
    /// </summary>
    public void Execute()
    {
        if (_state != ECommandState.Pending)
        {
            return;
        }
        ChangeState(ECommandState.Started);

        BoardCell charCell = _stageManager.GameBoard.GetCellByContent(_character);
        _targetCells = _stageManager.CommandManager.TargetController.GetTargetCellList(charCell, _tileType != null ? _tileType.TargetingType : TargetingType.None, null);
        PopulateCustomTarget();
        // The delayed start runs as a coroutine, so OnCommandStart waits for the camera instead of
        // running inside this call.
        new Task(DelayCommandStart(), true);
    }

    /// <summary>
    /// Waits one frame, then keeps waiting every frame while a camera animation plays or the
    /// tactical camera still has time left. For example, if all enemies are already defeated and
    /// _executeIfAllEnemyDefeated is false, the command goes straight from Started to Completed
    /// without running its own logic.
    /// </summary>
    protected IEnumerator DelayCommandStart()
    {
        // added to let stage manager update
        yield return null;

        while (_cameraManager.AnimationActive || _cameraManager.TacticalCamera.TimeLeft() > 0)
        {
            yield return null;
        }

        if (!_stageManager.PlayerManager.AllEnemiesDefeated() || _executeIfAllEnemyDefeated)
        {
            OnCommandStart(); // run the custom logic
        }
        else
        {
            OnCommandCompleted();
        }
    }

    //Will be called by Skill's SequenceController on trigger
    protected void OnExecuteSkill(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        // The trigger info and parameters are ignored; the signature only matches the sequence
        // trigger callback.
        ExecuteSkill();
    }

    /// <summary>
    /// Does nothing unless a tile type with a skill is set. SameFactionQuantity counts the
    /// characters in the acting side's list whose faction Id matches this character's: the enemy
    /// list for an AI character, the player list otherwise.
    /// </summary>
    protected void ExecuteSkill()
    {
        if (_tileType != null && _tileType.Skill != null)
        {
            SkillInfos skillInfos = new SkillInfos()
            {
                Character = _character,
                StageManager = _stageManager,
                Level = _character.Character.GetSkillLevel(_tileType.AbilityType),
                IsFocus = _focusCommand,
                AbilityType = _tileType.AbilityType,
                Force = _force,
                IsCombo = _isCombo,
                IsRepeat = IsRepeat,
                ComboBonus = _comboBonus,
                GridMeleeTilesCount = _gridMeleeTilesCount,
                GridRangedTilesCount = _gridRangedTilesCount,
                GridSpecialTilesCount = _gridSpecialTilesCount,
                GridDefenseTilesCount = _gridDefenseTilesCount,
                QuestType = _stageManager.PlayerManager.CurrentEncounter.Type,
                SameFactionQuantity = _character.IsAIPlayer
                    ? _stageManager.PlayerManager.EnemyCharacters.Count(c => c.Character.Profile.Faction.Id == _character.Character.Profile.Faction.Id)
                    : _stageManager.PlayerManager.PlayerCharacters.Count(c => c.Character.Profile.Faction.Id == _character.Character.Profile.Faction.Id),
            };
            _tileType.Skill.OnExecuteSkill(skillInfos);
        }
    }

    /// <summary>
    /// The owning group calls this only while the command is Started. Completion needs both the
    /// closing animation to have ended and the camera to stop animating, so a long camera move
    /// delays it.
    /// </summary>
    public virtual void Update()
    {
        _elapsedTime += Time.deltaTime;
        UpdateClosingAnimationState();
        if (_closingAnimTriggered && !_cameraManager.AnimationActive)
        {
            OnCommandCompleted();
        }
    }

    /// <summary>
    /// The Started guard makes a second call, from Update or from the delayed start, do nothing. AI
    /// characters are deactivated before the completion event fires.
    /// </summary>
    protected virtual void OnCommandCompleted()
    {
        if (_state != ECommandState.Started)
        {
            return;
        }

        if (_character != null && _character.IsAIPlayer)
        {
            _character.SetActive(false);
        }

        ChangeState(ECommandState.Completed);
        return;
    }

    protected virtual void OnClearingCommand()
    {
    }

    /// <summary>
    /// Records the hash of the animator's current state on layer 0 as the state whose end closes
    /// the command; 0 means no state is recorded yet.
    /// </summary>
    protected virtual void SetClosingAnimState(SequenceTriggerInfo triggerInfo, object[] paramObject)
    {
        _closingAnimState = _character.CharacterAnimator.CharacterAnimator.GetCurrentAnimatorStateInfo(0).nameHash;
    }

    /// <summary>
    /// Sets _closingAnimTriggered on the first frame the animator is no longer in the recorded
    /// state and puts the character to idle once. The flag never resets.
    /// </summary>
    protected virtual void UpdateClosingAnimationState()
    {
        if (_closingAnimState != 0 && !_closingAnimTriggered)
        {
            _closingAnimTriggered = !_character.CharacterAnimator.IsInAnimStateByHash(_closingAnimState);
            if (_closingAnimTriggered)
            {
                _character.OnIdle();
            }
        }
    }

    /// <summary>
    /// Spawns the prefab from the prop pool under the parent, at its origin with no rotation,
    /// scaled uniformly by the character's equipment scale; for example, scale 1.2 gives (1.2, 1.2,
    /// 1.2).
    /// </summary>
    public Transform LoadProp(string propPrefab, Transform parent)
    {
        float scale = _character.Character.EquipmentScale;

        Transform objectToLoad = PathologicalGames.PoolManager.Pools[Pools.Prop].Spawn(propPrefab);
        objectToLoad.transform.parent = parent;
        objectToLoad.transform.localPosition = Vector3.zero;
        objectToLoad.transform.localRotation = Quaternion.identity;
        objectToLoad.transform.localScale = new Vector3(scale, scale, scale);

        return objectToLoad;
    }
}
