/*
 * Grid state that brings in reinforcements after an evaluation. Starting at the current face, it
 * walks the face frames around the cube and makes current the first face that takes reinforcement
 * tiles, then finishes the state. If none does and reinforcement characters remain, it places a
 * tile on the current face and finishes after a delay. Otherwise it closes the evaluation,
 * switches to Disabled, queues any evaluation commands to run in order and ends the stage state.
 */
using PathologicalGames;
using System.Collections;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
public class GridStateReinforcement : GridStateBase {

    public GridStateReinforcement(GridStateMachine gridStateMachine) : base(gridStateMachine) {
    }

    public override void OnEnter()
    {
        _manager.Evaluating = true;

        bool reinforcementIntroduced = false;

        // Visits each frame once, starting at the current face and wrapping around.
        int curFaceIndex = System.Array.IndexOf(_component.GridFaceFrames, _component.CurrentCubeFace);
        for (int i = 0; i < _component.GridFaceFrames.Length; ++i)
        {
            GridFaceFrameComponent face = _component.GridFaceFrames[curFaceIndex];
            if (face.Face != null)
            {
                // The first face that takes reinforcement tiles becomes current, and the search
                // stops.
                reinforcementIntroduced = face.Face.CheckForReinforcementTiles();
                if (reinforcementIntroduced)
                {
                    var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound,
                                                    "Tile_Reinforcement",
                                                    variationName: "Reinforcement_Join");

                    sfxEvent.SendSFXEvent();
                    _component.CurrentCubeFace = face;
                    _component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);
                    break;
                }
            }
            ++curFaceIndex;
            curFaceIndex %= _component.Faces.Length;
        }

        if (reinforcementIntroduced)
        { // reinforcement introduced, leave so we go back in idle state
            _stateMachine.FinishState();
        }
        else
		{
            // Reinforcements still waiting, minus queued dismiss/join commands; for example 2
            // waiting with 1 queued leaves 1, so a tile is forced in.
            if (_stageManager.PlayerManager.ReinforcementCharacters.Count - _manager.GetQueuedDismissJoinCommand() > 0)
			{
                var tile = _component.CurrentCubeFace.Face.IntroduceReinforcementTile();
                new Task(DelayForceReinforcement(tile), true);
            }
            else
            { // nothing to do, we are done : Idle -> Disabled -> Idle
                // Nothing left to bring in: the evaluation flag and the defeated-AI counter are
                // reset before the state changes.
                _manager.Evaluating = false;
                _manager.AICharactersDefeated = 0;

                _stateMachine.ChangeState(GridState.Disabled);

                if (_manager.EvaluationCommandGroup.CommandList.Count > 0)
                {
                    _manager.EvaluationCommandGroup.IsSequential = true;
                    _stageManager.AddCommands(_stateMachine.GridManager.EvaluationCommandGroup);
                }

                EStageEvents.FinishStageState();
            }
        }
    }

    IEnumerator DelayForceReinforcement(BaseTileComponent introducedTile)
    {
        // Waits 30 frames before consuming the new tile, so it can be seen joining.
        for (int i = 0; i < 30; ++i)
            yield return null;

        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound,
                                        "Tile_Reinforcement",
                                        variationName: "Reinforcement_Join");

        sfxEvent.SendSFXEvent();

        introducedTile.OnConnectivityConsume();
        _component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);

        _stateMachine.FinishState();
    }

    public override void OnExit()
    {
        // Leaving shows the current face, counts down one defeated AI character and moves on to
        // the Destruction state.
        _manager.ViewCurrentFace();

        _manager.AICharactersDefeated--;
        _stateMachine.ChangeState(GridState.Destruction);

    }
}
