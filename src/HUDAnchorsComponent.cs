/*
 * Scene anchors for HUD sparkles; GetGridPos builds a cell position from a column anchor's X and a
 * row anchor's Y and Z.
 */
using UnityEngine;

public class HUDAnchorsComponent : MonoBehaviour
{
    public Transform[] RowGridSparkleAnchors;
    public Transform[] ColumnGridSparkleAnchors;
    public Transform StageSparkleAnchor;    
    public Transform GridCenterAnchor;

    public Vector3 GetGridPos(int row, int col)
    {
        // row and col must be valid indices into their arrays; e.g. row 1, col 2 takes column
        // anchor 2's x with row anchor 1's y and z.
        return new Vector3(ColumnGridSparkleAnchors[col].position.x, RowGridSparkleAnchors[row].position.y, RowGridSparkleAnchors[row].position.z);
    }
}
