/*
 * Command that brings the AI player's next reinforcement onto the board. Start picks a random
 * empty AI cell, preferring RegularBack cells and falling back to Null-type ones. It assigns the
 * reinforcement there in board data, updates the AI list and sends a team-updated message. It then
 * starts an immediate move at speed 12 with an incoming effect on the destination and shifts the
 * bench. Update advances the moves; when the join and bench moves finish, it swaps the incoming
 * effect for a 1.5-second arrival effect, shows the HUD, refreshes the panel and completes.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using System.Linq;

public class ReinforcementJoinCommand : ReinforcementBaseCommand
{
    private int _triggerStopMove = Animator.StringToHash("TriggerStopMove");
    private int _triggerMove = Animator.StringToHash("TriggerMove");
    private int _idleRoot = Animator.StringToHash("IdleRoot");
    private Transform _particleGO = null;
    private GameObject _destinationCell = null;

    public ReinforcementJoinCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        _nextReinforcement = _stageManager.PlayerManager.GetNextReinforcement();

        // With no reinforcement available it completes at once without touching the board.
        if(_nextReinforcement == null)
        {
            OnCommandCompleted();
            return;
        }
        BoardCell[] boardCells = _stageManager.GameBoard.GetEmptyCellsByPlayerName(DataManager.Instance.AIPlayer.Id, EBoardCellType.RegularBack).ToArray();
        if (boardCells.Length == 0)
        {
            boardCells = _stageManager.GameBoard.GetEmptyCellsByPlayerName(DataManager.Instance.AIPlayer.Id, EBoardCellType.Null).ToArray();

            if (boardCells.Length == 0)
            {
                // With no empty cell anywhere, start completes without moving anything.
                OnCommandCompleted();
                return;
            }
        }

        DataManager.Instance.AIPlayer.ReinforcementJoin(_nextReinforcement);

        // Random.value is scaled by the cell count and truncated, e.g. 0.6 with 4 cells gives 2.4,
        // so index 2.
        BoardCell boardCell = boardCells[(int)(UnityEngine.Random.value * boardCells.Length)];

        // The cell is claimed in board data before the visible move begins.
        boardCell.Content = _nextReinforcement;

        Vector2 dirVector = BoardDirection.ToVector(boardCell.Direction);
        _nextReinforcement.transform.rotation = Quaternion.LookRotation(new Vector3(dirVector.x, dirVector.y, 0f));

        _stageManager.PlayerManager.UpdateAICharacterList(_nextReinforcement);
        Messenger.Default.Send(new AIEvent(AIEventType.TeamUpdated));

        Vector2 dirVector2 = BoardDirection.ToVector(boardCell.Direction);
        Quaternion rot = Quaternion.LookRotation(new Vector3(dirVector2.x, dirVector2.y, 0f));
        _reinforcementJoinMove = new CharacterMove(_nextReinforcement, CharacterMove.AnimMoveTrigger.IMMEDIATE, _nextReinforcement.transform.position, boardCell.transform.position, 12f, rot, Quaternion.LookRotation(boardCell.transform.position - _nextReinforcement.transform.position));

        _destinationCell = boardCell.gameObject;

        _particleGO = PoolManager.Pools[Pools.VFXReinforcement].Spawn("Prefab_FX_Reinforcement_Incoming");
        _particleGO.parent = _destinationCell.transform;
        _particleGO.localPosition = Vector3.zero;

        // Trigger Animations
        CharacterAnimatorComponent animator = _nextReinforcement.CharacterAnimator;
        animator.ResetTrigger(_triggerStopMove);
        animator.SetTrigger(_triggerMove);
        animator.Play(_idleRoot);
        // Cleared once the character has been committed to the board, before it moves.
        _nextReinforcement.IsReinforcement = false;

        MoveBench();
    }

    public override void Update()
    {
        base.Update();

        bool benchMovesCompleted = true;
        if (_benchMoves != null)
        {
            foreach (CharacterMove benchMove in _benchMoves)
            {
                benchMove.Update();
                benchMovesCompleted &= benchMove.Completed;
            }
        }

        // There is no started flag here; if start returned early, the join move stays null and
        // Update never completes anything.
        if (_reinforcementJoinMove != null)
        {
            _reinforcementJoinMove.Update();

            if (_reinforcementJoinMove.Completed && benchMovesCompleted)
            {
                // Clearing the bench list stops the bench moves from being advanced on later
                // frames.
                _benchMoves = null;

                // The incoming effect is despawned at once, and the arrival effect is despawned
                // after 1.5 seconds.
                PoolManager.Pools[Pools.VFXReinforcement].Despawn(_particleGO);

                _particleGO = PoolManager.Pools[Pools.VFXReinforcement].Spawn("Prefab_FX_Reinforcement_Arrived");
                _particleGO.parent = _destinationCell.transform;
                _particleGO.localPosition = Vector3.zero;
                PoolManager.Pools[Pools.VFXReinforcement].Despawn(_particleGO, 1.5f);

                _nextReinforcement.HealthComponent.CharacterHUD.Show();

                _gridManager.GridComponent.UpdateReinforcementsPanel();

                OnCommandCompleted();
            }
        }
    }
}
