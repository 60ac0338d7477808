using UnityEngine;

/// <summary>
/// One place on the fight board. Content is what stands there; setting it claims the cell but does
/// not move the content, which walks there on its own.
/// </summary>
public class BoardCell : MonoBehaviour
{
    [SerializeField]
    private int _column;
    [SerializeField]
    private int _row;
    [SerializeField]
    private EBoardCellType _cellType;
    [SerializeField]
    private BoardDirection.EBoardDirection _direction;
    [SerializeField]
    private bool _enemySide;
    [SerializeField]
    private GameObject _highlight;
    [SerializeField]
    private GameObject _invalidHighlight;
    [SerializeField]
    private BoxCollider _movementCollider;

    private IBoardCellContent _content;

    public int Column
    {
        get { return _column; }
    }

    public int Row
    {
        get { return _row; }
    }

    public EBoardCellType CellType
    {
        get { return _cellType; }
    }

    /// <summary>
    /// The way a character standing here faces.
    /// </summary>
    public BoardDirection.EBoardDirection Direction
    {
        get { return _direction; }
    }

    public bool IsEnemySide
    {
        get { return _enemySide; }
    }

    public IBoardCellContent Content
    {
        get { return _content; }
        set { _content = value; }
    }

    public BoxCollider MovementCollider
    {
        get { return _movementCollider; }
    }

    public void Setup(int column, int row, EBoardCellType cellType, BoardDirection.EBoardDirection direction, bool enemySide, float size)
    {
        _column = column;
        _row = row;
        _cellType = cellType;
        _direction = direction;
        _enemySide = enemySide;

        if (_movementCollider == null)
        {
            _movementCollider = gameObject.GetComponent<BoxCollider>();
            if (_movementCollider == null)
            {
                _movementCollider = gameObject.AddComponent<BoxCollider>();
            }
        }
        _movementCollider.size = new Vector3(size, 0.1f, size);
        _movementCollider.enabled = false;

        if (_highlight == null)
        {
            _highlight = CreateMarker("Highlight");
        }
        if (_invalidHighlight == null)
        {
            _invalidHighlight = CreateMarker("HighlightInvalid");
        }
        Highlight(false, false);
    }

    /// <summary>
    /// Shows the cell as a drag start or target; invalid shows the red marker instead.
    /// </summary>
    public void Highlight(bool highlighted, bool invalid)
    {
        if (_highlight != null)
        {
            _highlight.SetActive(highlighted && !invalid);
        }
        if (_invalidHighlight != null)
        {
            _invalidHighlight.SetActive(highlighted && invalid);
        }
    }

    private GameObject CreateMarker(string markerName)
    {
        var marker = new GameObject(markerName);
        marker.transform.parent = transform;
        marker.transform.localPosition = Vector3.zero;
        return marker;
    }
}
