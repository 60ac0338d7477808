using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// A tile in a grid slot. Attack, special and faction tiles can be linked; exotic tiles are collected
/// when they reach the bottom row, garbage and reinforcement tiles are cleared by a link consumed next
/// to them, and no-drop and wall tiles stay where they are (blocking and wall tiles also hold up the
/// tiles above them). Its clearing, exotic and focus effects are optional children.
/// </summary>
public class BaseTileComponent : MonoBehaviour
{
    private TileType _tileType;
    private SlotComponent _slot;
    private TileState _state = TileState.None;
    private int _value;
    private bool _isBlocked;
    private bool _isInvalid;
    private bool _isEdgeGrouping;
    private bool _isFocused;

    private ClearingComponent _clearing;
    private ExoticFXComponent _exoticFX;
    private FocusComponent _focus;
    private TileTypeTooltipColliderComponent _tooltip;

    public TileType TileType
    {
        get { return _tileType; }
    }

    public TileState State
    {
        get { return _state; }
    }

    public SlotComponent Slot
    {
        get { return _slot; }
    }

    /// <summary>
    /// Reward carried by an exotic tile (doubloons or stones), 1 for the others.
    /// </summary>
    public int Value
    {
        get { return _value; }
    }

    /// <summary>
    /// A blocked tile stays disabled when the grid activates its tiles.
    /// </summary>
    public bool IsBlocked
    {
        get { return _isBlocked; }
        set { _isBlocked = value; }
    }

    /// <summary>
    /// True while this edge tile matches the tile across the edge on the neighbouring face.
    /// </summary>
    public bool IsEdgeGrouping
    {
        get { return _isEdgeGrouping; }
    }

    public bool IsFocused
    {
        get { return _isFocused; }
    }

    public bool CanConnect
    {
        get { return IsLinkableType(_tileType); }
    }

    public bool IsExotic
    {
        get { return _tileType != null && _tileType.IsExotic; }
    }

    public bool IsReinforcement
    {
        get { return _tileType != null && _tileType.TypeId == ETileTypeId.VARIATION_REINFORCEMENT; }
    }

    public bool IsConsumed
    {
        get { return _state == TileState.Consuming; }
    }

    public bool CanDrop
    {
        get
        {
            return _tileType == null
                || (_tileType.TypeId != ETileTypeId.VARIATION_NO_DROP
                    && _tileType.TypeId != ETileTypeId.VARIATION_NO_DROP_BLOCKING
                    && _tileType.TypeId != ETileTypeId.VARIATION_WALL);
        }
    }

    public bool BlocksDrop
    {
        get
        {
            return _tileType != null
                && (_tileType.TypeId == ETileTypeId.VARIATION_NO_DROP_BLOCKING || _tileType.TypeId == ETileTypeId.VARIATION_WALL);
        }
    }

    public bool IsClearedByNeighbours
    {
        get
        {
            return _tileType != null
                && (_tileType.TypeId == ETileTypeId.VARIATION_GARBAGE || _tileType.TypeId == ETileTypeId.VARIATION_REINFORCEMENT);
        }
    }

    /// <summary>
    /// Tiles that can be linked: those of an attack, special or faction ability that are not exotic.
    /// </summary>
    public static bool IsLinkableType(TileType tileType)
    {
        if (tileType == null || tileType.IsExotic)
        {
            return false;
        }
        switch (tileType.AbilityType)
        {
            case AbilityType.AttackMelee:
            case AbilityType.AttackRanged:
            case AbilityType.Special:
            case AbilityType.Faction:
                return true;
            default:
                return false;
        }
    }

    public void Initialize(TileType tileType, SlotComponent slot, int value)
    {
        _tileType = tileType;
        _value = value;
        _state = TileState.Generated;
        SetSlot(slot);

        _clearing = GetComponentInChildren<ClearingComponent>(true);
        if (_clearing != null)
        {
            _clearing.Init(tileType.ConnectionColor);
        }
        _exoticFX = GetComponentInChildren<ExoticFXComponent>(true);
        if (_exoticFX != null)
        {
            _exoticFX.Init(tileType.ConnectionColor);
            UpdateExoticHeight();
        }
        _focus = GetComponentInChildren<FocusComponent>(true);
        if (_focus != null)
        {
            _focus.Init(tileType.AbilityType);
        }
    }

    public void SetSlot(SlotComponent slot)
    {
        _slot = slot;
        transform.parent = slot.transform;
        transform.localRotation = Quaternion.identity;
        UpdateExoticHeight();
    }

    /// <summary>
    /// Makes the tile playable again, unless it is blocked or its ability cannot be used.
    /// </summary>
    public void OnGridActivate()
    {
        if (_state == TileState.Consuming)
        {
            return;
        }
        _state = (_isBlocked || _isInvalid) ? TileState.Disabled : IdleState;
    }

    public void OnGridDeactivate()
    {
        if (_state == TileState.Consuming)
        {
            return;
        }
        _state = TileState.Disabled;
    }

    /// <summary>
    /// Marks whether the face's character can use this tile's ability; an active tile takes the
    /// change at once, a tile not yet activated when the grid activates its tiles.
    /// </summary>
    public void SetInvalid(bool invalid)
    {
        _isInvalid = invalid;
        if (_state == TileState.Idle || _state == TileState.EdgeGroupIdle || _state == TileState.Disabled)
        {
            OnGridActivate();
        }
    }

    public void SetConnected(bool connected)
    {
        if (_state == TileState.Consuming)
        {
            return;
        }
        if (connected)
        {
            _state = TileState.Connected;
        }
        else if (_state == TileState.Connected || _state == TileState.Connecting)
        {
            _state = (_isBlocked || _isInvalid) ? TileState.Disabled : IdleState;
        }
    }

    public void SetEdgeGrouping(bool edgeGrouping)
    {
        _isEdgeGrouping = edgeGrouping;
        if (_state == TileState.Idle || _state == TileState.EdgeGroupIdle)
        {
            _state = IdleState;
        }
    }

    public void SetFocused(bool focused)
    {
        _isFocused = focused;
        if (_focus != null)
        {
            _focus.SetFocused(focused);
        }
    }

    /// <summary>
    /// The tile is used up: it shatters and is removed by the grid's destruction. An exotic tile gives
    /// its reward and a reinforcement tile brings its reinforcement in.
    /// </summary>
    public void OnConnectivityConsume()
    {
        if (!BeginConsume())
        {
            return;
        }

        if (IsExotic)
        {
            EGridEvents.ExoticTileConsumed(_slot.Face, _tileType.TypeId, _value);
        }
        else if (IsReinforcement)
        {
            EGridEvents.Reinforcement(_slot.Face, false);
        }
    }

    /// <summary>
    /// A link was consumed next to this garbage or reinforcement tile: it is cleared, and a
    /// reinforcement is sent away before it joins.
    /// </summary>
    public void OnNeighbourConsumed()
    {
        if (!IsClearedByNeighbours || !BeginConsume())
        {
            return;
        }

        if (IsReinforcement)
        {
            EGridEvents.Reinforcement(_slot.Face, true);
        }
    }

    private bool BeginConsume()
    {
        if (_state == TileState.Consuming)
        {
            return false;
        }
        _state = TileState.Consuming;
        _isEdgeGrouping = false;
        SetFocused(false);
        if (_exoticFX != null)
        {
            _exoticFX.UpdateHeight(-1);
        }
        if (_clearing != null)
        {
            _clearing.SetClearing(true);
        }
        return true;
    }

    /// <summary>
    /// Shows or hides the long-press tooltip of the tile's skill.
    /// </summary>
    public void SetTooltipComponentActive(bool active)
    {
        if (_tooltip == null)
        {
            if (!active)
            {
                return;
            }
            _tooltip = gameObject.GetComponent<TileTypeTooltipColliderComponent>();
            if (_tooltip == null)
            {
                _tooltip = gameObject.AddComponent<TileTypeTooltipColliderComponent>();
            }
        }

        if (active && _slot != null && _slot.Face != null && _slot.Face.CharacterComponent != null)
        {
            Character character = _slot.Face.CharacterComponent.Character;
            _tooltip.Character = character;
            _tooltip.TileType = _tileType;
            _tooltip.Level = character.GetSkillLevel(_tileType.AbilityType);
        }
        _tooltip.enabled = active;
    }

    /// <summary>
    /// An exotic tile's effect shows how many rows it still has to fall before it is collected.
    /// </summary>
    private void UpdateExoticHeight()
    {
        if (_exoticFX != null && _slot != null && _state != TileState.Consuming)
        {
            _exoticFX.UpdateHeight(GameplayConfig.GRID_SIZE - 1 - _slot.Index.Y);
        }
    }

    private TileState IdleState
    {
        get { return _isEdgeGrouping ? TileState.EdgeGroupIdle : TileState.Idle; }
    }
}
