/*
 * Moves a transform along a list of grid tile coordinates at a fixed speed, turning each tile into
 * a local position from TopLeft, TileSize and padding. A negative index makes Update snap to tile
 * 0 and head for tile 1. Each frame it steps toward the current destination and moves on to the
 * next tile once a step would overshoot. At the end of the list it heads back to tile 0 when Loop
 * is set, snaps to the start again when LoopOneWay is set, and otherwise stops.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MoveToTile : MonoBehaviour
    {
        public float Speed = 125f;

        public bool Loop = true;

        public List<Vector2> TileIds;

        public bool LoopOneWay;

        public float padding = 3f;

        [SerializeField]
        private Transform _transform;

        public float TileSize = 108f;

        public Vector3 TopLeft = new Vector3(-365f, -10f, 0f);

        private int _currentTileTid;

        private Vector3 _currentDestination;

        private void OnEnable()
        {
            _currentTileTid = -1;
        }

        private void Update()
        {
            if (_currentTileTid < 0)
            {
                if (TileIds != null && TileIds.Count > 0)
                {
                    var min_x = TileIds[0].x * padding;
                    var min_y = TileIds[0].y * -padding;
                    // With the defaults, tile (2,1) maps to x = -365 + 2*108 + 2*3 = -143 and y =
                    // -10 - 108 - 3 = -121.
                    _transform.localPosition = TopLeft + new Vector3(TileIds[0].x * TileSize + min_x, TileIds[0].y * -TileSize + min_y, 0f);
                }

                _currentTileTid = 1;
                if (_currentTileTid < TileIds.Count)
                {
                    var min_x = TileIds[_currentTileTid].x * padding;
                    var min_y = TileIds[_currentTileTid].y * -padding;
                    _currentDestination = TopLeft + new Vector3(TileIds[_currentTileTid].x * TileSize + min_x, TileIds[_currentTileTid].y * -TileSize + min_y, 0f);
                }
            }

            if (!Loop && _currentTileTid >= TileIds.Count)
            {
                return;
            }

            Vector3 destinationDir = _currentDestination - _transform.localPosition;
            Vector3 appliedVector = _transform.localPosition + destinationDir.normalized * Speed * Time.deltaTime;

            // A negative dot product means this frame's step would pass the destination, so the
            // index advances instead of moving.
            if (Vector3.Dot(destinationDir, _currentDestination - appliedVector) < 0f)
            {
                ++_currentTileTid;
                if (_currentTileTid >= TileIds.Count)
                {
                    if (Loop)
                    {
                        _currentTileTid = 0;
                    }
                    else if (LoopOneWay)
                    {
                        _currentTileTid = -1;
                    }
                }

                if (_currentTileTid >= 0 && _currentTileTid < TileIds.Count)
                {
                    var min_x = TileIds[_currentTileTid].x * padding;
                    var min_y = TileIds[_currentTileTid].y * -padding;

                    _currentDestination = TopLeft + new Vector3(TileIds[_currentTileTid].x * TileSize + min_x, TileIds[_currentTileTid].y * -TileSize + min_y, 0f);
                }
            }
            else
            {
                _transform.localPosition = appliedVector;
            }
        }
    }
}
