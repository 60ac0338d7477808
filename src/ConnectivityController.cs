using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The link the player is drawing on the grid. A slot joins the link when it touches the last
/// linked slot (diagonals included) and holds a playable tile of the same ability; going back onto
/// the slot before the last one takes the last one off. A link only leaves a face through an edge
/// group, into the mirrored slot of the neighbouring face.
/// </summary>
public class ConnectivityController
{
    /// <summary>
    /// Bonus ratio added for every face a link reaches after the first.
    /// </summary>
    private const float kComboBonusPerFace = 0.25f;

    private readonly GridComponent _grid;
    private readonly GridManager _gridManager;
    private readonly List<SlotComponent> _connectedSlots = new List<SlotComponent>();
    private ComboInfo _lastComboInfo;

    public ConnectivityController(GridComponent grid, GridManager gridManager)
    {
        _grid = grid;
        _gridManager = gridManager;
    }

    public List<SlotComponent> ConnectedSlots
    {
        get { return _connectedSlots; }
    }

    /// <summary>
    /// Set while the grid links a combo by itself after the link crossed an edge.
    /// </summary>
    public bool InAutoCombo { get; set; }

    public int ConnectedFacesCount
    {
        get { return _connectedSlots.Select(slot => slot.Face).Distinct().Count(); }
    }

    /// <summary>
    /// The combo last built by GetComboInfo.
    /// </summary>
    public ComboInfo LastComboInfo
    {
        get { return _lastComboInfo; }
    }

    /// <summary>
    /// Puts the slots of a face, and their tiles, at their places on the face once the grid intro has
    /// opened it.
    /// </summary>
    public void InitSlotPositions(SlotComponent[][] slots)
    {
        foreach (SlotComponent[] column in slots)
        {
            foreach (SlotComponent slot in column)
            {
                slot.transform.localPosition = GridFaceComponent.GetSlotLocalPosition(slot.Index.X, slot.Index.Y);
                if (!slot.IsEmpty && slot.Tile.transform.parent == slot.transform)
                {
                    slot.Tile.transform.localPosition = Vector3.zero;
                }
            }
        }
    }

    public bool IsInConnectionProcess()
    {
        return _connectedSlots.Count > 0;
    }

    public bool IsSlotAlreadyConnected(SlotComponent slot)
    {
        return _connectedSlots.Contains(slot);
    }

    public void RegisterConnectedSlot(SlotComponent slot)
    {
        if (slot == null || slot.IsEmpty)
        {
            return;
        }

        if (_connectedSlots.Count == 0)
        {
            if (IsLinkable(slot))
            {
                Add(slot);
            }
            return;
        }

        SlotComponent last = _connectedSlots[_connectedSlots.Count - 1];
        if (slot == last)
        {
            return;
        }

        if (_connectedSlots.Count >= 2 && slot == _connectedSlots[_connectedSlots.Count - 2])
        {
            RemoveLast();
            return;
        }

        if (_connectedSlots.Contains(slot) || !IsLinkable(slot) || !Matches(last, slot) || !AreAdjacent(last, slot))
        {
            return;
        }
        Add(slot);
    }

    /// <summary>
    /// Links end to start, start being part of the link already.
    /// </summary>
    public void Connect(SlotComponent start, SlotComponent end)
    {
        if (end == null || end.IsEmpty || !_connectedSlots.Contains(start) || _connectedSlots.Contains(end))
        {
            return;
        }
        if (IsLinkable(end) && Matches(start, end) && AreAdjacent(start, end))
        {
            Add(end);
        }
    }

    /// <summary>
    /// A link counts once it holds MIN_GROUP_SIZE tiles and none of them was used up meanwhile.
    /// </summary>
    public bool IsConnectivityValid()
    {
        return _connectedSlots.Count >= GameplayConfig.MIN_GROUP_SIZE
            && _connectedSlots.All(slot => !slot.IsEmpty && !slot.Tile.IsConsumed);
    }

    /// <summary>
    /// One connection per face of the link, in link order.
    /// </summary>
    public ComboInfo GetComboInfo()
    {
        var comboInfo = new ComboInfo();
        foreach (IGrouping<GridFaceComponent, SlotComponent> faceSlots in _connectedSlots.Where(slot => !slot.IsEmpty).GroupBy(slot => slot.Face))
        {
            GridFaceComponent face = faceSlots.Key;
            comboInfo.Connections.Add(new ConnectionInfo
            {
                CharacterComponent = face.CharacterComponent,
                Type = faceSlots.First().Tile.TileType,
                Force = faceSlots.Count(),
                GridMeleeTilesCount = face.CountTiles(AbilityType.AttackMelee),
                GridRangedTilesCount = face.CountTiles(AbilityType.AttackRanged),
                GridSpecialTilesCount = face.CountTiles(AbilityType.Special),
                GridDefenseTilesCount = face.CountTiles(AbilityType.Faction),
            });
        }

        comboInfo.ComboBonus = Mathf.Max(0, comboInfo.Connections.Count - 1) * kComboBonusPerFace;
        comboInfo.FocusChain = _connectedSlots.Any(slot => !slot.IsEmpty && slot.Tile.IsFocused);
        comboInfo.HasTarget = _connectedSlots.Any(slot => slot.HasTarget);

        _lastComboInfo = comboInfo;
        return comboInfo;
    }

    /// <summary>
    /// Drops the link; its tiles not used up go back to rest. With notify, listeners of the
    /// connection are told the link is now empty.
    /// </summary>
    public void Clear(bool notify = false)
    {
        foreach (SlotComponent slot in _connectedSlots)
        {
            if (!slot.IsEmpty)
            {
                slot.Tile.SetConnected(false);
            }
        }
        _connectedSlots.Clear();

        if (notify)
        {
            _gridManager.OnConnectionUpdated(_connectedSlots);
        }
    }

    private void Add(SlotComponent slot)
    {
        _connectedSlots.Add(slot);
        slot.Tile.SetConnected(true);
        _gridManager.OnConnectionUpdated(_connectedSlots);
    }

    private void RemoveLast()
    {
        SlotComponent last = _connectedSlots[_connectedSlots.Count - 1];
        _connectedSlots.RemoveAt(_connectedSlots.Count - 1);
        if (!last.IsEmpty)
        {
            last.Tile.SetConnected(false);
        }
        _gridManager.OnConnectionUpdated(_connectedSlots);
    }

    private static bool IsLinkable(SlotComponent slot)
    {
        BaseTileComponent tile = slot.Tile;
        return tile != null && tile.CanConnect && tile.State != TileState.Disabled && !tile.IsConsumed;
    }

    private static bool Matches(SlotComponent a, SlotComponent b)
    {
        return !a.IsEmpty && !b.IsEmpty && a.Tile.TileType.AbilityType == b.Tile.TileType.AbilityType;
    }

    private bool AreAdjacent(SlotComponent from, SlotComponent to)
    {
        if (from.Face == to.Face)
        {
            return Mathf.Abs(from.Index.X - to.Index.X) <= 1 && Mathf.Abs(from.Index.Y - to.Index.Y) <= 1;
        }

        if (from.IsEmpty || !from.Tile.IsEdgeGrouping || from.Index.Y != to.Index.Y)
        {
            return false;
        }
        int last = GameplayConfig.GRID_SIZE - 1;
        return (from.Index.X == last && to.Index.X == 0 && _grid.GetAdjacentFace(from.Face, BoardDirection.EBoardDirection.RIGHT) == to.Face)
            || (from.Index.X == 0 && to.Index.X == last && _grid.GetAdjacentFace(from.Face, BoardDirection.EBoardDirection.LEFT) == to.Face);
    }
}
