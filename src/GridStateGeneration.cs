using System.Collections;
using System.Linq;
using Lorrorio.Core;

/// <summary>
/// Fills the empty slots with new tiles. Out of an evaluation the grid then waits (Disabled); in one,
/// a reinforcement is due for every enemy defeated (Reinforcement), and with none the evaluation ends.
/// </summary>
public class GridStateGeneration : GridStateBase
{
    public GridStateGeneration(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
    }

    public override void OnEnter()
    {
        new Task(GenerateTiles(), true);
    }

    private IEnumerator GenerateTiles()
    {
        foreach (GridFaceComponent face in _component.Faces)
        {
            face.GenerateMissingSlots();
        }
        yield return null;
        while (_component.Faces.Any(face => face.IsAnimating))
        {
            yield return null;
        }
        _stateMachine.FinishState();
    }

    public override void OnExit()
    {
        if (!_manager.Evaluating)
        {
            _stateMachine.ChangeState(GridState.Disabled);
        }
        else if (_manager.AICharactersDefeated > 0)
        {
            _stateMachine.ChangeState(GridState.Reinforcement);
        }
        else
        {
            _manager.FinishEvaluation();
        }
    }
}
