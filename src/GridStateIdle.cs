/*
 * Idle grid state in which the human player drags across tiles to build a link. On entry it fills
 * in reinforcements, re-rolls each face until it has a playable move, activates the tiles and
 * sends the idle event one frame later. Drag callbacks grow the chain held in the shared
 * connectivity controller. When the drag stops, a valid chain that ends on an edge-grouping tile
 * carries over to the neighbouring face and runs AutoCombo. Otherwise the chain is consumed:
 * tiles, effects, combo event and focus weights are updated, and the grid manager is told whether
 * the link was consumed or cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using PathologicalGames;

public class GridStateIdle : GridStateBase {

    readonly ConnectivityController _connectivityController;

    public GridStateIdle(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
        // Cached once at construction, so every handler works on the same controller instance.
        _connectivityController = _component.ConnectivityController;
    }

    public override void OnEnter()
    {
        // During an AI turn nothing is prepared and no idle event is sent.
        if (_stageManager.PlayerManager.IsCurrentPlayerAI) return;

        if (_component.ReinforcementsToIntroduce > 0)
            _component.AddReinforcementTiles();

        foreach (GridFaceComponent face in _component.Faces)
        {
            // Clears and regenerates the face until generation yields a playable move; there is no
            // cap on attempts.
            while (!face.HasPlayableMove(true))
            {
                face.ClearTiles();

                //no tiles on grid, fill it with the slot left over
                face.CheckForEmptySlotToFill();

                face.GenerateMissingSlots();
            }
            face.DisableInvalidSlots();

            face.ActivateTiles();
        }

        // Edge groups are checked 0.2 seconds later, after the faces above have been activated.
        new Task (CheckForEdgeGroupAfterDelay(), true);

        _component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);

        // If the shown face's character has no health, turn the board one step right so a living
        // character's face is in view.
        if (_component.CurrentCubeFace.Face.CharacterComponent.Character.Health <= 0)
        {
            _component.Rotate(BoardDirection.EBoardDirection.RIGHT);
            _stateMachine.GridManager.ViewCurrentFace();
        }

        new Task(SendIdleCompletedOnNextFrame(), true);
    }

    IEnumerator SendIdleCompletedOnNextFrame()
    {
        // wait for frame end to make sure that every other enter in the same frame are executed
        yield return null;
        Messenger.Default.Send(new OnGridStateIdleEvent());
    }

    public override void OnExit()
    {
    }

    public override void OnConnectSlot(SlotComponent slot)
    {
        // Only extends a chain that already exists; the first slot has to come from
        // OnDragSlotStarted.
        if (_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;

        _connectivityController.RegisterConnectedSlot(slot);
    }

    public override void OnDragSlotStarted(SlotComponent slot)
    {
        if (_stageManager.PlayerManager.IsCurrentPlayerAI
            || slot.IsEmpty
            || slot.Tile.State == TileState.Disabled
            || !slot.Tile.CanConnect)
            return;

        // Starting a drag again on a slot already in the chain in progress continues that chain;
        // any other start clears it and begins a new one at this slot.
        bool resetConnection = true;
        if (_connectivityController.IsInConnectionProcess()
            && _connectivityController.IsSlotAlreadyConnected(slot))
            resetConnection = false;
        if (resetConnection)
        {
            // In forced-combo mode a chain in progress is kept, and the new start is ignored.
            if (_manager.ForceCombo && _connectivityController.IsInConnectionProcess())
                return;

            _connectivityController.Clear();
        }
        _connectivityController.RegisterConnectedSlot(slot);
    }

    public override void OnDragSlotStopped(SlotComponent slot)
    {
        // Ends on the slot under the pointer, while OnDragStopped below falls back to the last
        // connected slot.
        if (_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;

        RotateGridOrConsume(slot);
    }

    public override void OnDragStopped()
    {
        if (_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;

        RotateGridOrConsume();
    }

    void RotateGridOrConsume(SlotComponent slot = null)
    {
        List<SlotComponent> connectedSlots = _connectivityController.ConnectedSlots;

        if (connectedSlots.Count > 0)
        {
            if (slot == null)
                slot = connectedSlots[connectedSlots.Count - 1];

            bool shouldComboLinks = false;
            bool linkAgainstNextFace = false;
            if (_connectivityController.IsConnectivityValid())
            {
                shouldComboLinks = true;
            }

            if (shouldComboLinks || linkAgainstNextFace)
            {
                // Column 0 links to the last column (GRID_SIZE - 1) of the left face; any other
                // column links to column 0 of the right face, in the same row Y.
                if (slot != null && !slot.IsEmpty && slot.Tile.IsEdgeGrouping)
                {
                    BoardDirection.EBoardDirection direction = slot.Index.X == 0
                        ? BoardDirection.EBoardDirection.LEFT
                        : BoardDirection.EBoardDirection.RIGHT;

                    GridFaceComponent adjacentFace = _component.GetAdjacentFace(slot.Face, direction);
                    int adjacentFaceX = slot.Index.X == 0 ? GameplayConfig.GRID_SIZE - 1 : 0;
                    SlotComponent adjacentSlot = adjacentFace.GetSlotAt(adjacentFaceX, slot.Index.Y);

                    _connectivityController.RegisterConnectedSlot(adjacentSlot);

                    // Turns the board toward the face the link enters, so the automatic combo
                    // plays on the visible face.
                    _stateMachine.GridManager.Rotate(direction);
                    _stateMachine.GridManager.ViewCurrentFace();

                    if (shouldComboLinks)
                    {
                        _stateMachine.GridManager.ConnectionCombo();
                    }

                    new Task (AutoCombo(adjacentSlot, slot.Face, direction), true);
                    Messenger.Default.Send(new AutoComboStartedEvent());
                    // Returning here skips consumption; AutoCombo finishes the chain on the new
                    // face and ends the drag itself.
                    return;
                }
            }
        }

        // In forced-combo mode a chain on fewer than two faces is thrown away, and a longer one is
        // consumed only once the combo is marked as ended and valid; otherwise it stays open.
        if (_stateMachine.GridManager.ForceCombo)
        {
            if (_connectivityController.ConnectedFacesCount < 2)
            {
                _connectivityController.Clear();
            }
            else if (_stateMachine.GridManager.ForceComboEnd && _connectivityController.IsConnectivityValid())
            {
                ConsumeConnectivity();
            }
        }
        else
        {
            ConsumeConnectivity();
        }
    }

    IEnumerator AutoCombo(SlotComponent slotEnd, GridFaceComponent previousFace, BoardDirection.EBoardDirection initialDirection)
    {
        // Blocks target selection and grid input while links are drawn automatically; the
        // InAutoCombo flag is reset at the end of ConsumeConnectivity.
        _stageManager.PlayerCanSelectTarget = false;

        RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
        _connectivityController.InAutoCombo = true;

        var comboSlots = new List<Tuple<SlotComponent, SlotComponent>>(); // start-end
        // Gathers (start, end) pairs of linked slots of the same tile type, breadth-first from the
        // entry slot.
        slotEnd.Face.AllLinkedSlotsBreadthFirst(slotEnd, slotEnd.Tile.TileType, comboSlots);

        // find the first edge slot that leads to a face other than the previous one
        int stopComboAtIndex = -1;
        // The stop slot is the first pair end that sits on an edge-grouping tile leading to a face
        // other than the one the link came from.
        for (int i = 0; i < comboSlots.Count; ++i)
        {
            SlotComponent slot = comboSlots[i].Item2;
            if (slot.Tile.IsEdgeGrouping)
            {
                BoardDirection.EBoardDirection direction = slot.Index.X == 0
                    ? BoardDirection.EBoardDirection.LEFT
                    : BoardDirection.EBoardDirection.RIGHT;
                GridFaceComponent adjacentFace = _component.GetAdjacentFace(slot.Face, direction);
                if (adjacentFace != previousFace)
                {
                    stopComboAtIndex = i;
                    break;
                }
            }
        }

        var cameoHolderComponent = RegisterComponent.GetComponent<CameoHolderComponent>("CameoHolder");
        // The last argument to SetSideCharacter is true when the link entered from the left.
        cameoHolderComponent.SetSideCharacter(slotEnd.Face.CharacterComponent, initialDirection == BoardDirection.EBoardDirection.LEFT, true);

        // Pacing: 0.5 seconds before drawing, 0.05 seconds per link, then 0.4 seconds before the
        // drag ends.
        yield return new WaitForSeconds(0.5f);

        foreach (var slots in comboSlots)
        {
            yield return new WaitForSeconds(0.05f);

            // Every pair is connected, including those after the stop slot.
            _connectivityController.Connect(slots.Item1, slots.Item2);
        }
        yield return new WaitForSeconds(0.4f);

        // With nothing linked on this face the link ends here; ending the drag on the entry slot
        // would lead back over the same edge.
        if (comboSlots.Count == 0)
        {
            ConsumeConnectivity();
            yield break;
        }

        // Without a further edge slot the drag ends on the last linked slot.
        SlotComponent lastSlot = (stopComboAtIndex != -1) ? comboSlots[stopComboAtIndex].Item2 : comboSlots[comboSlots.Count - 1].Item2;

        // Raises the drag-stop event for the chosen slot to end the automated drag.
        EConnectivityEvents.TileDragStopped(lastSlot);
    }

    void ConsumeConnectivity()
    {
        // Validity and slot count are read before Clear(true) empties the chain.
        bool shouldCombo = _connectivityController.IsConnectivityValid();

        if (shouldCombo)
        {
            ComboInfo comboInfo = _connectivityController.GetComboInfo();
            List<SlotComponent> connectedSlots = _connectivityController.ConnectedSlots;

            foreach (SlotComponent slot in connectedSlots)
            {
                if (slot.Tile != null)
                    slot.Tile.OnConnectivityConsume();
            }

            // When more than one face is linked, a sparkle flies from the last slot's grid
            // position to the stage anchor; GetGridPos takes the row first, then the column.
            if (comboInfo.Connections.Count > 1)
            { // more than 1 faces connected, display pretty sparkles
                SlotComponent lastSlot = connectedSlots[connectedSlots.Count - 1];

                Transform newWidget = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Sparkle, _component.HUDSparkleAnchors.gameObject.transform);
                ComboSparkleComponent newSparkle = newWidget.GetComponent<ComboSparkleComponent>();
                newSparkle.gameObject.transform.position = _component.HUDSparkleAnchors.GetGridPos(lastSlot.Index.Y, lastSlot.Index.X);
                newSparkle.MoveSpark(_component.HUDSparkleAnchors.StageSparkleAnchor.transform.position);
                newSparkle.EndCombo = true;
                newSparkle.ComboFaces = comboInfo.Connections.Count;
                if (comboInfo.Connections.Count > 0)
                {
                    newSparkle.ComboBonus = comboInfo.ComboBonus;
                }

                _cameraManager.TacticalCamera.StartWait(0.5f);
            }

            EGridEvents.Combo(comboInfo, true);

            DataTracker.Instance.OnConnectionLink(comboInfo);

            Dictionary<CharacterComponent, ConnectionInfo> fromComponent = new Dictionary<CharacterComponent, ConnectionInfo>();
            // If two connections share a character, the later one overwrites the earlier; only
            // faces whose character took part get a focus weight update.
            foreach (ConnectionInfo cinfo in comboInfo.Connections)
                fromComponent[cinfo.CharacterComponent] = cinfo;

            foreach (GridFaceComponent face in _component.Faces)
                if (fromComponent.ContainsKey(face.CharacterComponent))
                    face.UpdateFocusWeight(fromComponent[face.CharacterComponent]);
        }
        else
        {
            // An invalid chain only stops the combo effects.
            Messenger.Default.Send(new ComboFXEvent(FXEventType.Stopped, null, new UnityEngine.Color(), AbilityType.None));
        }

        int connections = _connectivityController.ConnectedSlots.Count;
        // Picks the sound variation by chain length: 1 to 5 slots give 1, 6 to 9 give 2, 10 or
        // more give 3, so 7 slots play Tile_Consume_02.
        int index = connections >= 10 ? 3 : connections >= 6 ? 2 : 1;

        _connectivityController.Clear(true);

        if (shouldCombo)
        {
            SFXEvent consume = new SFXEvent(SFXEventType.SFXNormalSound,
                                            "Tile_Consume",
                                            volumePercentage: 0.5f,
                                            variationName: "Tile_Consume_0" + index);

            consume.SendSFXEvent();

            StopEdgeGroups();

            _stateMachine.GridManager.ConnectionConsumed();
        }
        else
        {
            // After a cancelled link the edge groups are rebuilt, while a consumed link stops
            // them.
            CheckForEdgeGroup();

            _stateMachine.GridManager.ConnectionCancelled();
        }

        // Reset on both branches, which also ends any automatic combo.
        _connectivityController.InAutoCombo = false;
    }

    void StopEdgeGroups(AbilityType type = AbilityType.None)
    {
        foreach (GridFaceComponent face in _component.Faces)
        {
            face.StopEdgeGroup(type);
        }
    }

    IEnumerator CheckForEdgeGroupAfterDelay()
    {
        yield return new WaitForSeconds(0.2f);
        CheckForEdgeGroup();
    }

    void CheckForEdgeGroup()
    {
        // All edge groups are stopped first, then each face is checked once against its right
        // neighbour; a face without one is skipped.
        StopEdgeGroups();

        foreach (GridFaceComponent face in _component.Faces)
        {
            GridFaceComponent adjacentFace = _component.GetAdjacentFace(face, BoardDirection.EBoardDirection.RIGHT);
            if (adjacentFace != null)
            {
                face.CheckEdgeGroup(adjacentFace);
            }
        }
    }
}
