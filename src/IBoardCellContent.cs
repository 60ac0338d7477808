/*
 * Contract for anything placed in a board cell, so that it can be moved to a position.
 */
using UnityEngine;

public interface IBoardCellContent
{
    void PositionCellContent(Vector3 pos);
}
