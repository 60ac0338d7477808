using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// One character's face of the grid: GRID_SIZE x GRID_SIZE slots, indexed [x][y] with row 0 at the
/// top. New tiles are drawn from the character's tile distribution; tiles fall towards the bottom row.
/// Changes to the slots are immediate and only the tiles' movement is animated, see IsAnimating.
/// </summary>
public class GridFaceComponent : MonoBehaviour
{
    /// <summary>
    /// Linked tiles a face needs before one of its tiles turns into a focus tile.
    /// </summary>
    private const float kFocusWeightThreshold = 10f;
    /// <summary>
    /// Chance that a new tile is exotic, while the grid holds fewer than MAX_EXOTIC_TILES.
    /// </summary>
    private const double kExoticTileChance = 0.03;
    private const float kTileMoveTime = 0.25f;
    private const float kSwapClearTime = 0.3f;

    private static readonly ETileTypeId[] kExoticTypes =
    {
        ETileTypeId.EXOTIC_EXTRA_ACTION,
        ETileTypeId.EXOTIC_EXTRA_DOUBLOONS,
        ETileTypeId.EXOTIC_EXTRA_STONES,
        ETileTypeId.EXOTIC_HEALING_POTION,
    };

    private GridComponent _grid;
    private CharacterComponent _characterComponent;
    private SlotComponent[][] _slots;
    private System.Random _random = new System.Random();
    private float _focusWeight;
    private int _swapCount;
    private int _movingTiles;

    public CharacterComponent CharacterComponent
    {
        get { return _characterComponent; }
    }

    public SlotComponent[][] SlotComponents
    {
        get { return _slots; }
    }

    /// <summary>
    /// True while tiles are still moving into their slots.
    /// </summary>
    public bool IsAnimating
    {
        get { return _movingTiles > 0; }
    }

    public static Vector3 GetSlotLocalPosition(int x, int y)
    {
        float step = GameplayConfig.TILE_SIZE + GameplayConfig.BLOCK_SPACING;
        float half = (GameplayConfig.GRID_SIZE - 1) * 0.5f;
        return new Vector3((x - half) * step, (half - y) * step, 0f);
    }

    public void Initialize(GridComponent grid, CharacterComponent characterComponent)
    {
        _grid = grid;
        _characterComponent = characterComponent;

        int size = GameplayConfig.GRID_SIZE;
        _slots = new SlotComponent[size][];
        for (int x = 0; x < size; x++)
        {
            _slots[x] = new SlotComponent[size];
            for (int y = 0; y < size; y++)
            {
                var slotObject = new GameObject("Slot_" + x + "_" + y);
                slotObject.transform.parent = transform;
                slotObject.transform.localPosition = GetSlotLocalPosition(x, y);
                slotObject.transform.localRotation = Quaternion.identity;

                SlotComponent slot = slotObject.AddComponent<SlotComponent>();
                slot.Initialize(this, x, y);
                _slots[x][y] = slot;
            }
        }
    }

    public SlotComponent GetSlotAt(int x, int y)
    {
        if (_slots == null || x < 0 || y < 0 || x >= _slots.Length || y >= _slots[x].Length)
        {
            return null;
        }
        return _slots[x][y];
    }

    /// <summary>
    /// Fills the face anew from the seed: the forced types first, row by row from the top left, then
    /// tiles drawn from the character's distribution. The new tiles are playable at once.
    /// </summary>
    public void InitializeGrid(int seed, List<ETileTypeId> forcedTypes)
    {
        _random = new System.Random(seed);
        foreach (SlotComponent slot in AllSlots())
        {
            RemoveTile(slot);
        }

        int size = GameplayConfig.GRID_SIZE;
        int index = 0;
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++, index++)
            {
                TileType tileType = null;
                if (forcedTypes != null && index < forcedTypes.Count)
                {
                    tileType = DataManager.Instance.TileTypeDatabase.GetTypeById(forcedTypes[index]);
                }
                CreateTile(_slots[x][y], tileType ?? PickTileType(), false);
            }
        }
        ActivateTiles();

        // A face refilled while the player is linking needs its targets at once.
        if (_grid.Manager.GridState == GridState.Idle)
        {
            DisableInvalidSlots();
        }
    }

    /// <summary>
    /// Whether a group of at least MIN_GROUP_SIZE linkable tiles of one ability touch each other.
    /// With ignoreTileStates, disabled tiles count too, and a face that can never be given a group
    /// (no linkable type in its distribution) answers true, since drawing again cannot help.
    /// </summary>
    public bool HasPlayableMove(bool ignoreTileStates = false)
    {
        int size = GameplayConfig.GRID_SIZE;
        var visited = new bool[size, size];
        for (int x = 0; x < size; x++)
        {
            for (int y = 0; y < size; y++)
            {
                if (visited[x, y] || !IsPlayable(_slots[x][y], ignoreTileStates))
                {
                    continue;
                }

                AbilityType ability = _slots[x][y].Tile.TileType.AbilityType;
                int groupSize = 0;
                var queue = new Queue<SlotComponent>();
                queue.Enqueue(_slots[x][y]);
                visited[x, y] = true;
                while (queue.Count > 0)
                {
                    SlotComponent current = queue.Dequeue();
                    groupSize++;
                    foreach (SlotComponent neighbour in GetNeighbours(current))
                    {
                        if (!visited[neighbour.Index.X, neighbour.Index.Y] && IsPlayable(neighbour, ignoreTileStates)
                            && neighbour.Tile.TileType.AbilityType == ability)
                        {
                            visited[neighbour.Index.X, neighbour.Index.Y] = true;
                            queue.Enqueue(neighbour);
                        }
                    }
                }

                if (groupSize >= GameplayConfig.MIN_GROUP_SIZE)
                {
                    return true;
                }
            }
        }

        return ignoreTileStates && !GetDistribution().Any(weight => BaseTileComponent.IsLinkableType(weight.Key));
    }

    /// <summary>
    /// Removes every ordinary tile; exotic and reinforcement tiles stay.
    /// </summary>
    public void ClearTiles()
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (!slot.IsEmpty && !slot.Tile.IsExotic && !slot.Tile.IsReinforcement)
            {
                RemoveTile(slot);
            }
        }
    }

    /// <summary>
    /// Lets the tiles left on the face fall at once into the empty slots below them.
    /// </summary>
    public void CheckForEmptySlotToFill()
    {
        DropTiles(false);
    }

    /// <summary>
    /// Puts a new tile in every empty slot; the new tiles fall in from above the face.
    /// </summary>
    public void GenerateMissingSlots()
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (slot.IsEmpty)
            {
                CreateTile(slot, PickTileType(), true);
            }
        }
    }

    /// <summary>
    /// Disables the tiles whose ability the face's character cannot use (defeated, or prevented by a
    /// buff) and works out for every slot whether its tile's ability has a target.
    /// </summary>
    public void DisableInvalidSlots()
    {
        bool alive = _characterComponent != null && !_characterComponent.IsDefeated();
        var targets = new Dictionary<TileType, bool>();

        foreach (SlotComponent slot in AllSlots())
        {
            BaseTileComponent tile = slot.Tile;
            if (tile == null)
            {
                slot.HasTarget = false;
                continue;
            }

            bool usable = tile.CanConnect && alive && _characterComponent.BuffModifiers.CanUseAbilityType(tile.TileType.AbilityType);
            tile.SetInvalid(tile.CanConnect && !usable);

            bool hasTarget = false;
            if (usable && !targets.TryGetValue(tile.TileType, out hasTarget))
            {
                hasTarget = HasTargetFor(tile.TileType);
                targets[tile.TileType] = hasTarget;
            }
            slot.HasTarget = usable && hasTarget;
        }
    }

    private bool HasTargetFor(TileType tileType)
    {
        StageManager stageManager = _grid.Manager.StageManager;
        if (stageManager == null || stageManager.CommandManager == null || stageManager.GameBoard == null)
        {
            return false;
        }

        BoardCell cell = stageManager.GameBoard.GetCellByContent(_characterComponent);
        if (cell == null)
        {
            return false;
        }

        List<BoardCell> targetCells = stageManager.CommandManager.TargetController.GetTargetCellList(cell, tileType.TargetingType, null);
        if (targetCells == null)
        {
            return false;
        }
        foreach (BoardCell targetCell in targetCells)
        {
            var target = targetCell.Content as CharacterComponent;
            if (target != null && !target.IsDefeated())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Lifts every block and makes all tiles playable, except those DisableInvalidSlots disabled.
    /// </summary>
    public void ActivateTiles()
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (!slot.IsEmpty)
            {
                slot.Tile.IsBlocked = false;
                slot.Tile.OnGridActivate();
            }
        }
    }

    /// <summary>
    /// Blocks every tile of one ability until the next ActivateTiles.
    /// </summary>
    public void DeactivateTiles(AbilityType abilityType)
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (!slot.IsEmpty && slot.Tile.TileType.AbilityType == abilityType)
            {
                slot.Tile.IsBlocked = true;
                slot.Tile.OnGridDeactivate();
            }
        }
    }

    /// <summary>
    /// Breadth-first walk from start over the playable tiles of the same ability that touch each
    /// other (diagonals included) and are not linked yet; each step is added as a (from, to) pair.
    /// </summary>
    public void AllLinkedSlotsBreadthFirst(SlotComponent start, TileType tileType, List<Tuple<SlotComponent, SlotComponent>> links)
    {
        var visited = new HashSet<SlotComponent>(_grid.ConnectivityController.ConnectedSlots);
        visited.Add(start);
        var queue = new Queue<SlotComponent>();
        queue.Enqueue(start);

        while (queue.Count > 0)
        {
            SlotComponent current = queue.Dequeue();
            foreach (SlotComponent neighbour in GetNeighbours(current))
            {
                if (visited.Contains(neighbour) || !IsPlayable(neighbour, false) || neighbour.Tile.TileType.AbilityType != tileType.AbilityType)
                {
                    continue;
                }
                visited.Add(neighbour);
                links.Add(new Tuple<SlotComponent, SlotComponent>(current, neighbour));
                queue.Enqueue(neighbour);
            }
        }
    }

    /// <summary>
    /// Marks the tiles of this face's right column and of the right face's left column that match
    /// row by row, so a link can carry on across the edge. Both characters must be standing.
    /// </summary>
    public void CheckEdgeGroup(GridFaceComponent rightFace)
    {
        if (rightFace == null || rightFace == this || !IsCharacterStanding() || !rightFace.IsCharacterStanding())
        {
            return;
        }

        int last = GameplayConfig.GRID_SIZE - 1;
        for (int y = 0; y <= last; y++)
        {
            SlotComponent left = GetSlotAt(last, y);
            SlotComponent right = rightFace.GetSlotAt(0, y);
            if (IsPlayable(left, false) && IsPlayable(right, false)
                && left.Tile.TileType.AbilityType == right.Tile.TileType.AbilityType)
            {
                left.Tile.SetEdgeGrouping(true);
                right.Tile.SetEdgeGrouping(true);
            }
        }
    }

    /// <summary>
    /// Ends the edge groups of one ability, or all of them with None.
    /// </summary>
    public void StopEdgeGroup(AbilityType abilityType = AbilityType.None)
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (!slot.IsEmpty && slot.Tile.IsEdgeGrouping
                && (abilityType == AbilityType.None || slot.Tile.TileType.AbilityType == abilityType))
            {
                slot.Tile.SetEdgeGrouping(false);
            }
        }
    }

    /// <summary>
    /// Adds the tiles linked on this face to its focus weight; every kFocusWeightThreshold tiles turn
    /// one tile of the linked ability into a focus tile, once the player has unlocked focus tiles.
    /// </summary>
    public void UpdateFocusWeight(ConnectionInfo connection)
    {
        Player player = DataManager.Instance.CurrentPlayer;
        if (player == null || player.Progression == null || !player.Progression.FocusTilesUnlocked)
        {
            return;
        }

        _focusWeight += connection.Force;
        while (_focusWeight >= kFocusWeightThreshold)
        {
            _focusWeight -= kFocusWeightThreshold;

            List<BaseTileComponent> candidates = AllSlots()
                .Where(s => !s.IsEmpty && s.Tile.CanConnect && !s.Tile.IsConsumed && !s.Tile.IsFocused)
                .Select(s => s.Tile)
                .ToList();
            List<BaseTileComponent> sameAbility = candidates.Where(t => t.TileType.AbilityType == connection.Type.AbilityType).ToList();
            if (sameAbility.Count > 0)
            {
                candidates = sameAbility;
            }
            if (candidates.Count == 0)
            {
                return;
            }
            candidates[_random.Next(candidates.Count)].SetFocused(true);
        }
    }

    /// <summary>
    /// With introduce, brings in the reinforcement of the lowest reinforcement tile of the face and
    /// answers whether there was one. Without it (the face's character is down), every reinforcement
    /// tile leaves the face for an ordinary tile and goes back to the grid's reinforcements to
    /// introduce, to come back on a face still in play.
    /// </summary>
    public bool CheckForReinforcementTiles(bool introduce = true)
    {
        List<SlotComponent> reinforcementSlots = AllSlots()
            .Where(s => !s.IsEmpty && s.Tile.IsReinforcement && !s.Tile.IsConsumed)
            .OrderByDescending(s => s.Index.Y)
            .ToList();
        if (reinforcementSlots.Count == 0)
        {
            return false;
        }

        if (introduce)
        {
            reinforcementSlots[0].Tile.OnConnectivityConsume();
        }
        else
        {
            foreach (SlotComponent slot in reinforcementSlots)
            {
                RemoveTile(slot);
                CreateTile(slot, PickTileType(), false);
                slot.Tile.OnGridActivate();
                _grid.ReinforcementsToIntroduce++;
            }
        }
        return true;
    }

    /// <summary>
    /// Puts a reinforcement tile in a random slot of the top row, in place of the ordinary tile there.
    /// </summary>
    public BaseTileComponent IntroduceReinforcementTile()
    {
        TileType reinforcementType = DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.VARIATION_REINFORCEMENT);
        if (reinforcementType == null)
        {
            Debug.LogError("No tile type for reinforcements in the data.");
            return null;
        }

        List<SlotComponent> topSlots = Enumerable.Range(0, GameplayConfig.GRID_SIZE)
            .Select(x => _slots[x][0])
            .Where(s => s.IsEmpty || (!s.Tile.IsExotic && !s.Tile.IsReinforcement && !s.Tile.IsConsumed))
            .ToList();
        if (topSlots.Count == 0)
        {
            topSlots = Enumerable.Range(0, GameplayConfig.GRID_SIZE).Select(x => _slots[x][0]).ToList();
        }

        SlotComponent slot = topSlots[_random.Next(topSlots.Count)];
        RemoveTile(slot);
        CreateTile(slot, reinforcementType, true);
        slot.Tile.OnGridActivate();
        return slot.Tile;
    }

    public void EnableTileTooltips(bool enable)
    {
        foreach (SlotComponent slot in AllSlots())
        {
            if (!slot.IsEmpty)
            {
                slot.Tile.SetTooltipComponentActive(enable);
            }
        }
    }

    /// <summary>
    /// True while a tile is being replaced by ReplaceTileAnimated.
    /// </summary>
    public bool IsSwapping()
    {
        return _swapCount > 0;
    }

    /// <summary>
    /// Shatters the tile of a slot and puts a new tile of the given type in its place.
    /// </summary>
    public IEnumerator ReplaceTileAnimated(SlotComponent slot, TileType tileType)
    {
        _swapCount++;
        if (!slot.IsEmpty)
        {
            slot.Tile.OnGridDeactivate();
            ClearingComponent clearing = slot.Tile.GetComponentInChildren<ClearingComponent>(true);
            if (clearing != null)
            {
                clearing.SetClearing(true);
            }
        }

        yield return new WaitForSeconds(kSwapClearTime);

        RemoveTile(slot);
        CreateTile(slot, tileType, true);
        slot.Tile.OnGridActivate();
        while (IsAnimating)
        {
            yield return null;
        }
        _swapCount--;
    }

    public void EnableInput(bool enable)
    {
        foreach (SlotComponent slot in AllSlots())
        {
            slot.EnableInput(enable);
        }
    }

    /// <summary>
    /// Removes the consumed tiles. Garbage and reinforcement tiles next to a consumed linked tile are
    /// cleared with them. Answers whether anything was removed.
    /// </summary>
    public bool DestroyConsumedTiles()
    {
        List<SlotComponent> consumed = AllSlots().Where(s => !s.IsEmpty && s.Tile.IsConsumed).ToList();
        if (consumed.Count == 0)
        {
            return false;
        }

        foreach (SlotComponent slot in consumed.Where(s => s.Tile.CanConnect).ToList())
        {
            foreach (SlotComponent neighbour in GetNeighbours(slot))
            {
                if (!neighbour.IsEmpty && neighbour.Tile.IsClearedByNeighbours && !neighbour.Tile.IsConsumed)
                {
                    neighbour.Tile.OnNeighbourConsumed();
                    consumed.Add(neighbour);
                }
            }
        }

        foreach (SlotComponent slot in consumed)
        {
            RemoveTile(slot);
        }
        return true;
    }

    /// <summary>
    /// Lets tiles fall into the empty slots below them. Tiles that do not drop stay; blocking ones
    /// also hold up the tiles above. Answers whether any tile moved.
    /// </summary>
    public bool DropTiles(bool animate)
    {
        bool moved = false;
        int size = GameplayConfig.GRID_SIZE;
        for (int x = 0; x < size; x++)
        {
            for (int y = size - 1; y > 0; y--)
            {
                if (!_slots[x][y].IsEmpty)
                {
                    continue;
                }

                for (int above = y - 1; above >= 0; above--)
                {
                    BaseTileComponent tile = _slots[x][above].Tile;
                    if (tile == null)
                    {
                        continue;
                    }
                    if (tile.CanDrop)
                    {
                        MoveTile(_slots[x][above], _slots[x][y], animate);
                        moved = true;
                        break;
                    }
                    if (tile.BlocksDrop)
                    {
                        break;
                    }
                }
            }
        }
        return moved;
    }

    /// <summary>
    /// Collects the exotic tiles that reached the bottom row. Answers whether there was one.
    /// </summary>
    public bool DropOffTiles()
    {
        bool droppedOff = false;
        int bottom = GameplayConfig.GRID_SIZE - 1;
        for (int x = 0; x < GameplayConfig.GRID_SIZE; x++)
        {
            BaseTileComponent tile = _slots[x][bottom].Tile;
            if (tile != null && tile.IsExotic && !tile.IsConsumed)
            {
                tile.OnConnectivityConsume();
                droppedOff = true;
            }
        }
        return droppedOff;
    }

    /// <summary>
    /// Tiles of one ability on the face, consumed ones included.
    /// </summary>
    public int CountTiles(AbilityType abilityType)
    {
        return AllSlots().Count(s => !s.IsEmpty && s.Tile.TileType.AbilityType == abilityType);
    }

    public int CountExoticTiles()
    {
        return AllSlots().Count(s => !s.IsEmpty && s.Tile.IsExotic);
    }

    private bool IsCharacterStanding()
    {
        return _characterComponent != null && !_characterComponent.IsDefeated();
    }

    private static bool IsPlayable(SlotComponent slot, bool ignoreTileStates)
    {
        if (slot == null || slot.IsEmpty || !slot.Tile.CanConnect || slot.Tile.IsConsumed)
        {
            return false;
        }
        return ignoreTileStates || slot.Tile.State != TileState.Disabled;
    }

    private IEnumerable<SlotComponent> AllSlots()
    {
        for (int x = 0; x < _slots.Length; x++)
        {
            for (int y = 0; y < _slots[x].Length; y++)
            {
                yield return _slots[x][y];
            }
        }
    }

    private IEnumerable<SlotComponent> GetNeighbours(SlotComponent slot)
    {
        for (int dx = -1; dx <= 1; dx++)
        {
            for (int dy = -1; dy <= 1; dy++)
            {
                if (dx == 0 && dy == 0)
                {
                    continue;
                }
                SlotComponent neighbour = GetSlotAt(slot.Index.X + dx, slot.Index.Y + dy);
                if (neighbour != null)
                {
                    yield return neighbour;
                }
            }
        }
    }

    private void RemoveTile(SlotComponent slot)
    {
        if (slot.Tile != null)
        {
            GameObject tileObject = slot.Tile.gameObject;
            slot.Tile = null;
            tileObject.transform.parent = null;
            Destroy(tileObject);
        }
    }

    /// <summary>
    /// A tile of the type's prefab, or of a blank object when its art is missing.
    /// </summary>
    private void CreateTile(SlotComponent slot, TileType tileType, bool fallIn)
    {
        if (tileType == null)
        {
            return;
        }

        GameObject prefab = tileType.GetPrefab();
        GameObject tileObject = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject(tileType.Id);
        BaseTileComponent tile = tileObject.GetComponent<BaseTileComponent>();
        if (tile == null)
        {
            tile = tileObject.AddComponent<BaseTileComponent>();
        }

        tile.Initialize(tileType, slot, GetExoticValue(tileType));
        slot.Tile = tile;

        if (fallIn)
        {
            // Starts one face height above its slot.
            float height = GameplayConfig.GRID_SIZE * (GameplayConfig.TILE_SIZE + GameplayConfig.BLOCK_SPACING);
            new Task(MoveToSlot(tile, new Vector3(0f, height, 0f)), true);
        }
        else
        {
            tileObject.transform.localPosition = Vector3.zero;
        }
    }

    private void MoveTile(SlotComponent from, SlotComponent to, bool animate)
    {
        BaseTileComponent tile = from.Tile;
        from.Tile = null;
        to.Tile = tile;

        Vector3 worldPosition = tile.transform.position;
        tile.SetSlot(to);
        if (animate)
        {
            new Task(MoveToSlot(tile, to.transform.InverseTransformPoint(worldPosition)), true);
        }
        else
        {
            tile.transform.localPosition = Vector3.zero;
        }
    }

    private IEnumerator MoveToSlot(BaseTileComponent tile, Vector3 startLocalPosition)
    {
        _movingTiles++;
        Transform tileTransform = tile.transform;
        Transform slotTransform = tileTransform.parent;
        tileTransform.localPosition = startLocalPosition;

        float time = 0f;
        while (time < kTileMoveTime)
        {
            yield return null;
            // A tile removed or moved again on the way stops this move.
            if (tile == null || tileTransform.parent != slotTransform)
            {
                _movingTiles--;
                yield break;
            }
            time += Time.deltaTime;
            tileTransform.localPosition = Vector3.Lerp(startLocalPosition, Vector3.zero, time / kTileMoveTime);
        }
        _movingTiles--;
    }

    private TileType PickTileType()
    {
        TileType exotic = PickExoticType();
        if (exotic != null)
        {
            return exotic;
        }

        List<KeyValuePair<TileType, float>> distribution = GetDistribution();
        float total = distribution.Sum(weight => weight.Value);
        if (total <= 0f)
        {
            return null;
        }

        double roll = _random.NextDouble() * total;
        foreach (KeyValuePair<TileType, float> weight in distribution)
        {
            roll -= weight.Value;
            if (roll < 0)
            {
                return weight.Key;
            }
        }
        return distribution[distribution.Count - 1].Key;
    }

    /// <summary>
    /// The character's tile distribution with its positive weights.
    /// </summary>
    private List<KeyValuePair<TileType, float>> GetDistribution()
    {
        var result = new List<KeyValuePair<TileType, float>>();
        if (_characterComponent == null || _characterComponent.Character == null || _characterComponent.Character.OffensiveSkills == null
            || _characterComponent.Character.OffensiveSkills.TileDistribution == null)
        {
            return result;
        }

        foreach (TileWeight weight in _characterComponent.Character.OffensiveSkills.TileDistribution)
        {
            float value = (float)weight.Weight;
            if (weight.Type != null && value > 0f)
            {
                result.Add(new KeyValuePair<TileType, float>(weight.Type, value));
            }
        }
        return result;
    }

    /// <summary>
    /// Once the player has unlocked them, a new tile is sometimes exotic; the final encounter only
    /// gives xenolith tiles.
    /// </summary>
    private TileType PickExoticType()
    {
        Player player = DataManager.Instance.CurrentPlayer;
        if (player == null || player.Progression == null || !player.Progression.ExoticTilesUnlocked)
        {
            return null;
        }
        if (_grid.Faces.Sum(face => face.CountExoticTiles()) >= GameplayConfig.MAX_EXOTIC_TILES || _random.NextDouble() >= kExoticTileChance)
        {
            return null;
        }

        StageManager stageManager = _grid.Manager.StageManager;
        if (stageManager != null && stageManager.IsFinalEncounter)
        {
            return DataManager.Instance.TileTypeDatabase.GetTypeById(ETileTypeId.EXOTIC_XENOLITH);
        }

        List<TileType> exoticTypes = kExoticTypes
            .Select(id => DataManager.Instance.TileTypeDatabase.GetTypeById(id))
            .Where(type => type != null)
            .ToList();
        return exoticTypes.Count > 0 ? exoticTypes[_random.Next(exoticTypes.Count)] : null;
    }

    /// <summary>
    /// A doubloons tile is worth a tenth of the encounter's doubloons reward (at least 1); every other
    /// tile 1.
    /// </summary>
    private int GetExoticValue(TileType tileType)
    {
        if (tileType.TypeId != ETileTypeId.EXOTIC_EXTRA_DOUBLOONS)
        {
            return 1;
        }

        StageManager stageManager = _grid.Manager.StageManager;
        if (stageManager == null || stageManager.PlayerManager == null || stageManager.PlayerManager.CurrentEncounter == null)
        {
            return 1;
        }
        int levelRating = stageManager.PlayerManager.CurrentEncounter.LevelRating;
        return Mathf.Max(1, DataManager.Instance.DesignConfiguration.GetDoubloonsReward(levelRating) / 10);
    }
}
