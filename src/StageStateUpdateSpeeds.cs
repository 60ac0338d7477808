using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Fight;
using UnityEngine;

/// <summary>
/// Between two turns. A side that lost ends the fight; otherwise the speed gauges fill until a
/// fighter's turn comes, the gauges get the time to show it, and that fighter's turn starts.
/// </summary>
public class StageStateUpdateSpeeds : StageStateBase
{
    private const float kSpeedBarsDuration = 0.5f;

    public StageStateUpdateSpeeds(StageStateMachine stateMachine) : base(stateMachine) { }

    public override void OnEnter()
    {
        StageManager stageManager = _stateMachine.StageManager;
        EncounterPlayerManager playerManager = stageManager.PlayerManager;

        GameResult result;
        if (playerManager.IsEncounterOver(out result))
        {
            if (!stageManager.IsGameOver)
            {
                stageManager.SetGameOver();
                EStageEvents.GameOver(playerManager.CreateEncounterResult(result));
            }
            return;
        }

        playerManager.AdvanceToNextCharacter();
        new Task(WaitForSpeedBars());
    }

    private IEnumerator WaitForSpeedBars()
    {
        yield return new WaitForSeconds(kSpeedBarsDuration);

        // A stage forced elsewhere meanwhile (a debug win, say) is not finished from here.
        if (_stateMachine.CurrentState == StageState.UpdateSpeeds)
        {
            _stateMachine.FinishState();
        }
    }

    public override void OnExit()
    {
        _stateMachine.ChangeState(StageState.Idle);
    }
}
