/*
 * Base for reinforcement commands. It fetches the stage and grid managers from the registered
 * 'GameplayManager' and shares with subclasses the reinforcement, its move, the bench moves and a
 * started flag. Its own start and target population do nothing. MoveBench builds an immediate move
 * at speed 5.5 for each occupied bench cell toward that cell's position and triggers the move
 * animation; subclasses advance these moves in Update.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using System.Collections.Generic;
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using System.Linq;
using Lorrorio.Core;

public class ReinforcementBaseCommand : BaseCommand
{
    protected CharacterComponent _nextReinforcement = null;
    protected CharacterMove _reinforcementJoinMove = null;
    protected List<CharacterMove> _benchMoves = null;

    protected GridManager _gridManager = null;
    protected bool _commandStarted = false;

    public ReinforcementBaseCommand(CharacterComponent character) : base(character)
    {
        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        // The stage manager is taken from the gameplay manager here, replacing any value the base
        // constructor assigned.
        _stageManager = gameplayManager.StageManager;
        _gridManager = gameplayManager.GridManager;
    }

    private int _triggerMove = Animator.StringToHash("TriggerMove");

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
    }

    protected override void OnCommandCompleted()
    {
        base.OnCommandCompleted();
    }

    protected void MoveBench()
    {
        _benchMoves = new List<CharacterMove>();
        // Only the first min(bench cells, reinforcement characters) bench cells are checked, e.g.
        // 5 bench cells and 3 reinforcements check cells 0 to 2.
        var cellsToCheck = Math.Min(_stageManager.GameBoard.benchCells.Count(), _stageManager.PlayerManager.ReinforcementCharacters.Count);

        for (int i = 0; i < cellsToCheck; i++)
        {
            BoardCell benchCell = _stageManager.GameBoard.benchCells[i];
            if (benchCell.Content != null)
            {
                Vector2 dirVector = BoardDirection.ToVector(benchCell.Direction);
                Quaternion rot = Quaternion.LookRotation(new Vector3(dirVector.x, dirVector.y, 0f));

                CharacterComponent controlledCharacter = (CharacterComponent)benchCell.Content;

                // Moves from the character's current position to its bench cell at speed 5.5.
                CharacterMove benchMove = new CharacterMove(controlledCharacter, CharacterMove.AnimMoveTrigger.IMMEDIATE, controlledCharacter.transform.position, benchCell.transform.position, 5.5f, rot, Quaternion.LookRotation(benchCell.transform.position - controlledCharacter.transform.position));
                _benchMoves.Add(benchMove);

                CharacterAnimatorComponent animator = controlledCharacter.CharacterAnimator;
                if (animator)
                {
                    animator.SetTrigger(_triggerMove);
                }
            }
        }
    }
}
