using System.Collections;
using Lorrorio.Core;
using UnityEngine;

/// <summary>
/// Lets the used tiles shatter, then removes them and goes on to Dropoff.
/// </summary>
public class GridStateDestruction : GridStateBase
{
    private const float kShatterTime = 0.3f;

    public GridStateDestruction(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
    }

    public override void OnEnter()
    {
        new Task(DestroyTiles(), true);
    }

    private IEnumerator DestroyTiles()
    {
        yield return new WaitForSeconds(kShatterTime);

        foreach (GridFaceComponent face in _component.Faces)
        {
            face.DestroyConsumedTiles();
        }
        _stateMachine.FinishState();
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(GridState.Dropoff);
    }
}
