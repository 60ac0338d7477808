using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The fight board: the player's side holds columns 0 (back) and 1 (front) facing right, the enemy's
/// side columns 2 (front) and 3 (back) facing left, one row per lane; the enemy's waiting
/// reinforcements stand on the bench cells, which have no column. A board made without cells (a bare
/// prefab) builds this layout in Init.
/// </summary>
public class Board : MonoBehaviour
{
    private const int kColumns = 4;
    private const int kRows = 3;
    private const int kBenchCells = 3;
    private const float kCellSpacing = 2.5f;

    [SerializeField]
    private List<BoardCell> _cells = new List<BoardCell>();

    public BoardCell[] benchCells = new BoardCell[0];

    [SerializeField]
    private GameObject _movementDrag;
    [SerializeField]
    private GameObject _movementDragValid;
    [SerializeField]
    private GameObject _movementDragInvalid;

    public void Init()
    {
        if (_cells == null)
        {
            _cells = new List<BoardCell>();
        }
        if (_cells.Count == 0)
        {
            BuildCells();
        }

        if (_movementDrag == null)
        {
            _movementDrag = CreateChild("MovementDrag", transform);
            _movementDragValid = CreateChild("Valid", _movementDrag.transform);
            _movementDragInvalid = CreateChild("Invalid", _movementDrag.transform);
        }
        _movementDrag.SetActive(false);
        SetCanMove(false);

        EnableMovementColliders(false, null);
    }

    private void BuildCells()
    {
        float xOffset = (kColumns - 1) * kCellSpacing * 0.5f;
        float zOffset = (kRows - 1) * kCellSpacing * 0.5f;

        for (int column = 0; column < kColumns; column++)
        {
            bool enemySide = column >= kColumns / 2;
            bool front = column == kColumns / 2 - 1 || column == kColumns / 2;
            for (int row = 0; row < kRows; row++)
            {
                BoardCell cell = CreateCell("Cell_" + column + "_" + row, new Vector3(column * kCellSpacing - xOffset, 0f, row * kCellSpacing - zOffset));
                cell.Setup(column, row, front ? EBoardCellType.RegularFront : EBoardCellType.RegularBack,
                    enemySide ? BoardDirection.EBoardDirection.LEFT : BoardDirection.EBoardDirection.RIGHT, enemySide, kCellSpacing);
                _cells.Add(cell);
            }
        }

        // The bench stands one spacing behind the enemy's back column.
        benchCells = new BoardCell[kBenchCells];
        for (int i = 0; i < kBenchCells; i++)
        {
            BoardCell cell = CreateCell("Bench_" + i, new Vector3(kColumns * kCellSpacing - xOffset, 0f, i * kCellSpacing - zOffset));
            cell.Setup(-1, i, EBoardCellType.Bench, BoardDirection.EBoardDirection.LEFT, true, kCellSpacing);
            benchCells[i] = cell;
        }
    }

    private static GameObject CreateChild(string childName, Transform parent)
    {
        var child = new GameObject(childName);
        child.transform.parent = parent;
        child.transform.localPosition = Vector3.zero;
        return child;
    }

    private BoardCell CreateCell(string cellName, Vector3 localPosition)
    {
        var cellObject = new GameObject(cellName);
        cellObject.transform.parent = transform;
        cellObject.transform.localPosition = localPosition;
        return cellObject.AddComponent<BoardCell>();
    }

    /// <summary>
    /// Turns on the drag colliders of the cells on the active character's side (the player's side
    /// without one), so the top view can pick them; turning off covers every cell.
    /// </summary>
    public void EnableMovementColliders(bool enabled, CharacterComponent activeCharacter)
    {
        bool enemySide = activeCharacter != null && activeCharacter.IsAIPlayer;
        foreach (BoardCell cell in _cells)
        {
            if (cell.MovementCollider != null)
            {
                cell.MovementCollider.enabled = enabled && cell.IsEnemySide == enemySide;
            }
        }
    }

    public BoardCell GetCellByContent(IBoardCellContent content)
    {
        if (content == null)
        {
            return null;
        }
        BoardCell cell = _cells.FirstOrDefault(c => c.Content == content);
        if (cell == null)
        {
            cell = benchCells.FirstOrDefault(c => c != null && c.Content == content);
        }
        return cell;
    }

    /// <summary>
    /// Null outside the board; the bench cells are not reached by position.
    /// </summary>
    public BoardCell GetCellByPosition(int column, int row)
    {
        return _cells.FirstOrDefault(c => c.Column == column && c.Row == row);
    }

    /// <summary>
    /// The nearest cell whose drag collider is on and hit by the ray, or null.
    /// </summary>
    public BoardCell GetCellFromRaycast(Ray ray)
    {
        BoardCell nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (BoardCell cell in _cells)
        {
            RaycastHit hit;
            if (cell.MovementCollider != null && cell.MovementCollider.Raycast(ray, out hit, float.MaxValue) && hit.distance < nearestDistance)
            {
                nearest = cell;
                nearestDistance = hit.distance;
            }
        }
        return nearest;
    }

    /// <summary>
    /// The empty cells of one type on the named player's side: the AI player's name gives the
    /// enemy's side, any other name the player's.
    /// </summary>
    public IEnumerable<BoardCell> GetEmptyCellsByPlayerName(string playerName, EBoardCellType cellType)
    {
        bool enemySide = DataManager.Instance.AIPlayer != null && playerName == DataManager.Instance.AIPlayer.Id;
        IEnumerable<BoardCell> cells = cellType == EBoardCellType.Bench ? (IEnumerable<BoardCell>)benchCells : _cells;
        return cells.Where(c => c != null && c.IsEnemySide == enemySide && c.CellType == cellType && c.Content == null).ToList();
    }

    public Vector3 GetPlayerCellsCenterPosition()
    {
        return GetCenter(_cells.Where(c => !c.IsEnemySide));
    }

    public Vector3 GetEnemyCellsCenterPosition()
    {
        return GetCenter(_cells.Where(c => c.IsEnemySide));
    }

    private Vector3 GetCenter(IEnumerable<BoardCell> cells)
    {
        Vector3 sum = Vector3.zero;
        int count = 0;
        foreach (BoardCell cell in cells)
        {
            sum += cell.transform.position;
            count++;
        }
        return count > 0 ? sum / count : transform.position;
    }

    /// <summary>
    /// Shows the drag marker on the character being dragged.
    /// </summary>
    public void ShowMovementDrag(CharacterComponent character)
    {
        _movementDrag.SetActive(true);
        _movementDrag.transform.position = character.transform.position;
    }

    /// <summary>
    /// Moves the drag marker to where the ray meets the board's ground.
    /// </summary>
    public void UpdateMovementDrag(Ray ray)
    {
        if (!_movementDrag.activeSelf)
        {
            return;
        }

        float groundHeight = transform.position.y;
        // A ray parallel to the ground never reaches it; the marker then stays where it is.
        if (Mathf.Abs(ray.direction.y) > Mathf.Epsilon)
        {
            float distance = (groundHeight - ray.origin.y) / ray.direction.y;
            if (distance >= 0f)
            {
                _movementDrag.transform.position = ray.GetPoint(distance);
            }
        }
    }

    public void HideMovementDrag()
    {
        _movementDrag.SetActive(false);
    }

    /// <summary>
    /// Shows the drag marker as a move that can be made, or as a refused one.
    /// </summary>
    public void SetCanMove(bool canMove)
    {
        if (_movementDragValid != null)
        {
            _movementDragValid.SetActive(canMove);
        }
        if (_movementDragInvalid != null)
        {
            _movementDragInvalid.SetActive(!canMove);
        }
    }
}
