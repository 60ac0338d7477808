/*
 * Holds the stage while the current character chooses an action. On entry it resets the time scale
 * and allows target selection, then branches. An AI turn picks an enemy target, fires the
 * turn-start trigger and starts the AI player. A player turn marks the character active, enables
 * grid input and starts a coroutine that skips the turn when the active face has no playable move.
 * Exit stops that coroutine and moves to CameraIntro.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.AI;
using Lorrorio.SabersEdge.Skills;
using UnityEngine;

public class StageStateIdle : StageStateBase
{
    private Task _skipTurnCheckTask;
    public StageStateIdle(StageStateMachine stateMachine) : base(stateMachine) { }

    public override void OnEnter()
    {
        // Any time scaling is reset to normal speed at every turn start.
        Time.timeScale = 1;

        var em = _stateMachine.StageManager.PlayerManager;

        // Returns before touching any character when no encounter has been initialized.
        if (em == null)
        {
            return;
        }

        List<CharacterComponent> characters = new List<CharacterComponent>();
        characters.AddRange(em.PlayerCharacters);
        characters.AddRange(em.EnemyCharacters);

        foreach (CharacterComponent p in _stateMachine.StageManager.PlayerManager.PlayerCharacters)
        {
            p.HealthComponent.ShowActive(false);
        }

        _stateMachine.StageManager.PlayerCanSelectTarget = true;

        if (em.IsCurrentPlayerAI)
        {
            _stateMachine.StageManager.UpdateEnemyTarget();
            TriggerTurnStart();
            DataManager.Instance.AIPlayer.Play();
			//customize camera animation...
			_stateMachine.StageManager.GridManager.CameraComponent.CloseEnemyDoor( true );
        }
        else
        {
            _stateMachine.StageManager.SetPlayerCharacterTurn();
			( RegisterComponent.GetComponent<InGameInputs>("Grid") as InGameInputs).enabled = true;
			//customize camera animation...
			_stateMachine.StageManager.GridManager.CameraComponent.CloseEnemyDoor( false );
            _skipTurnCheckTask = new Task(DelayedCheckIfPlayerHasPlayableMove());
        }

        CameoHolderComponent cameoHolder = RegisterComponent.GetComponent<CameoHolderComponent>("CameoHolder");
        cameoHolder.HideAllSideCameos();

        // update portraits
        cameoHolder.SetCurrentCharacter(_stateMachine.StageManager.PlayerManager.CurrentCharacter);
    }

    /// <summary>
    /// Waits four frames before firing the turn-start trigger, then keeps waiting while the active
    /// face is swapping, so the move check sees a settled face. With no playable move, it shows the
    /// no-moves text, waits 0.3 s, queues a skip-turn command group and finishes the state.
    /// </summary>
    IEnumerator DelayedCheckIfPlayerHasPlayableMove()
    {
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        TriggerTurnStart();

        while (_stateMachine.StageManager.GridManager.ActiveFace.IsSwapping())
            yield return null;

        if(!_stateMachine.StageManager.GridManager.ActiveFace.HasPlayableMove())
        {
            UIInGameText _noMoves = RegisterComponent.GetComponent<UIInGameText>("InGameText");
            _noMoves.ShowNoMoves();
            yield return new WaitForSeconds(0.3f);
            
            CommandGroup skipGroup = _stateMachine.StageManager.CommandManager.CommandCrafter.SkipTurn();
            _stateMachine.StageManager.AddCommands(skipGroup);
            EStageEvents.FinishStageState();
        }
    }

    /// <summary>
    /// The character trigger is skipped when no character is current, but the command manager's
    /// target is refreshed in every case.
    /// </summary>
    private void TriggerTurnStart()
    {
        if (_stateMachine.StageManager.PlayerManager.CurrentCharacter != null)
        {
            TurnStartInfos turnStartInfos = new TurnStartInfos()
            {
                Character = _stateMachine.StageManager.PlayerManager.CurrentCharacter,
                StageManager = _stateMachine.StageManager
            };

            turnStartInfos.Character.Character.TurnStartTrigger(turnStartInfos);
        }
        _stateMachine.StageManager.CommandManager.TargetController.RefreshTarget();
    }

    public override void OnExit()
    {
        // Stopping the task keeps a late skip check from queuing a skip after this state has
        // ended.
        if (_skipTurnCheckTask != null)
        {
            _skipTurnCheckTask.Stop();
            _skipTurnCheckTask = null;
        }
        // Target selection is turned off only after player turns; after an AI turn it stays
        // enabled.
        if (!_stateMachine.StageManager.PlayerManager.IsCurrentPlayerAI)
        {
            _stateMachine.StageManager.PlayerCanSelectTarget = false;
        }
        _stateMachine.ChangeState(StageState.CameraIntro);
    }
}
