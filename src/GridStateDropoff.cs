using System.Collections;
using System.Linq;
using Lorrorio.Core;

/// <summary>
/// Tiles fall into the holes below them. While the stage evaluates, the exotic tiles that reached a
/// bottom row are then collected and cleared (back to Destruction); otherwise the grid refills
/// (Generation).
/// </summary>
public class GridStateDropoff : GridStateBase
{
    private bool _droppedOff;

    public GridStateDropoff(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
    }

    public override void OnEnter()
    {
        _droppedOff = false;
        new Task(DropTiles(), true);
    }

    private IEnumerator DropTiles()
    {
        foreach (GridFaceComponent face in _component.Faces)
        {
            face.DropTiles(true);
        }
        yield return null;
        while (_component.Faces.Any(face => face.IsAnimating))
        {
            yield return null;
        }

        if (_manager.Evaluating)
        {
            foreach (GridFaceComponent face in _component.Faces)
            {
                _droppedOff |= face.DropOffTiles();
            }
        }
        _stateMachine.FinishState();
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(_droppedOff ? GridState.Destruction : GridState.Generation);
    }
}
