using UnityEngine;

/// <summary>
/// Facing of a board cell. On the board, x runs along the columns (from the player's side towards
/// the enemy's) and y along the rows.
/// </summary>
public static class BoardDirection
{
    public enum EBoardDirection
    {
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }

    public static Vector2 ToVector(EBoardDirection direction)
    {
        switch (direction)
        {
            case EBoardDirection.UP:
                return new Vector2(0f, 1f);
            case EBoardDirection.DOWN:
                return new Vector2(0f, -1f);
            case EBoardDirection.LEFT:
                return new Vector2(-1f, 0f);
            default:
                return new Vector2(1f, 0f);
        }
    }
}
