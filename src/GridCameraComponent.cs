/*
 * Hands out the grid's camera, taking it from the same object when none is set, and keeps the
 * enemy door's closed state mirrored into an animator bool.
 */
using UnityEngine;

/// <summary>
/// The camera looking at the grid. On the enemy's turns its door closes over the grid.
/// </summary>
public class GridCameraComponent : MonoBehaviour
{
    /// <summary>
    /// Hashed once, so that SetBool does not hash the parameter name on every call.
    /// </summary>
    private static readonly int _paramEnemyDoorClosed = Animator.StringToHash("EnemyDoorClosed");

    [SerializeField]
    private Animator _animator;
    [SerializeField]
    private Camera _camera;

    private bool _enemyDoorClosed;

    public Camera Camera
    {
        get
        {
            if (_camera == null)
            {
                _camera = GetComponent<Camera>();
            }
            return _camera;
        }
    }

    public bool IsEnemyDoorClosed
    {
        get { return _enemyDoorClosed; }
    }

    public void CloseEnemyDoor(bool close)
    {
        // Stored even when no Animator is found, so IsEnemyDoorClosed still reports the last
        // request.
        _enemyDoorClosed = close;
        if (_animator == null)
        {
            _animator = GetComponent<Animator>();
        }
        if (_animator != null)
        {
            _animator.SetBool(_paramEnemyDoorClosed, close);
        }
    }
}
