using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// One place of a grid face. Index.X is the column (0 on the left), Index.Y the row (0 at the top);
/// the tile in it is a child object.
/// </summary>
public class SlotComponent : MonoBehaviour
{
    private GridFaceComponent _face;
    private Point _index;
    private BaseTileComponent _tile;
    private bool _hasTarget;
    private BoxCollider _collider;

    public GridFaceComponent Face
    {
        get { return _face; }
    }

    public Point Index
    {
        get { return _index; }
    }

    public BaseTileComponent Tile
    {
        get { return _tile; }
        set { _tile = value; }
    }

    public bool IsEmpty
    {
        get { return _tile == null; }
    }

    /// <summary>
    /// Whether the ability of the tile here has someone to act on; refreshed by the face's
    /// DisableInvalidSlots.
    /// </summary>
    public bool HasTarget
    {
        get { return _hasTarget; }
        set { _hasTarget = value; }
    }

    public void Initialize(GridFaceComponent face, int x, int y)
    {
        _face = face;
        _index = new Point(x, y);

        _collider = gameObject.GetComponent<BoxCollider>();
        if (_collider == null)
        {
            _collider = gameObject.AddComponent<BoxCollider>();
        }
        _collider.size = new Vector3(GameplayConfig.TILE_SIZE, GameplayConfig.TILE_SIZE, 0.1f);
    }

    /// <summary>
    /// Only slots of the face in view take touches.
    /// </summary>
    public void EnableInput(bool enable)
    {
        if (_collider != null)
        {
            _collider.enabled = enable;
        }
    }
}
