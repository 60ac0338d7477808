using UnityEngine;

/// <summary>
/// A step on the board: x is added to the column, y to the row.
/// </summary>
public class EDirection
{
    private readonly Vector3 _vector;

    public EDirection(Vector3 vector)
    {
        _vector = vector;
    }

    public Vector3 Vector
    {
        get { return _vector; }
    }
}
