/*
 * The turn state in which queued commands are carried out: entering announces a new turn, logs it
 * and executes pending commands. Exit runs end-of-turn buffs for a living current character, then
 * waits before moving to CameraOutro.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class StageStateAction : StageStateBase
{
    public StageStateAction(StageStateMachine stateMachine) : base(stateMachine){}

    public override void OnEnter()
    {
        Messenger.Default.Send<OnNewTurnEvent>(new OnNewTurnEvent());
        DataTracker.Instance.OnTurnEnd();
        _stateMachine.StageManager.CommandManager.ExecutePendingCommands();
    }

    public override void OnExit()
    {
        CharacterComponent current = _stateMachine.StageManager.PlayerManager.CurrentCharacter;
        if (current != null && !current.IsDefeated())
        {
            current.BuffHandler.OnEndOfTurn();
        }
        new Lorrorio.Core.Task(WaitForDeathAnimBeforeExiting());
    }

    private IEnumerator WaitForDeathAnimBeforeExiting()
    {
        // Concat is lazy, so every loop pass re-reads both lists and waits until the camera is
        // still and nobody is dying.
        var characters = _stateMachine.StageManager.PlayerManager.EnemyCharacters.Concat(_stateMachine.StageManager.PlayerManager.PlayerCharacters);
        while (_stateMachine.StageManager.CameraAnimationActive ||
            characters.Any(c => c.IsDying))
        {
            yield return null;
        }
        Exit();
    }

    private void Exit()
    {
        _stateMachine.ChangeState(StageState.CameraOutro);
    }

}
