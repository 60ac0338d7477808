/*
 * Command that dismisses the AI player's next reinforcement. Start reports the dismissal,
 * refreshes the reinforcement panel and shifts the bench. It either dismisses at once or, when an
 * object tagged 'Reinforcement_Dismiss' exists, walks the character there at speed 15. Update runs
 * only once started and advances the bench and walk moves. After both finish it starts a 10-unit
 * drop at speed 25, and when the drop finishes it dismisses the character and completes.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class ReinforcementDismissCommand : ReinforcementBaseCommand
{
    private int _triggerMove = Animator.StringToHash("TriggerMove");

    private bool _fallMove = false;

    public ReinforcementDismissCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void OnCommandStart()
    {
        _nextReinforcement = _stageManager.PlayerManager.GetNextReinforcement();

        if(_nextReinforcement == null)
        {
            // With no reinforcement left it completes without setting the started flag, so Update
            // stays idle.
            OnCommandCompleted();
            return;
        }
        DataManager.Instance.AIPlayer.ReinforcementDismiss(_nextReinforcement.Character);
        _gridManager.GridComponent.UpdateReinforcementsPanel();

        GameObject reinforcementDismiss = GameObject.FindGameObjectWithTag("Reinforcement_Dismiss");
        if (reinforcementDismiss == null)
        {
            _reinforcementJoinMove = null;
            _nextReinforcement.Dismiss();
        }
        else
        {
            _reinforcementJoinMove = new CharacterMove(_nextReinforcement, CharacterMove.AnimMoveTrigger.IMMEDIATE, _nextReinforcement.transform.position, reinforcementDismiss.transform.position, 15f, reinforcementDismiss.transform.rotation, Quaternion.LookRotation(reinforcementDismiss.transform.position - _nextReinforcement.transform.position));
        }

        CharacterAnimatorComponent animator = _nextReinforcement.CharacterAnimator;
        animator.SetTrigger(_triggerMove);

        MoveBench();

        // A defeated commanding character skips the walk and the drop and dismisses at once;
        // completion then waits only for the bench moves.
        if(_character.IsDefeated())
        {
            _reinforcementJoinMove = null;
            _nextReinforcement.Dismiss();
        }

        _commandStarted = true;
    }

    public override void Update()
    {
        if(_commandStarted == false)
        {
            return;
        }

        base.Update();

        // Starts true, so an empty or missing bench list never blocks completion.
        bool benchMovesCompleted = true;
        if (_benchMoves != null)
        {
            foreach (CharacterMove benchMove in _benchMoves)
            {
                benchMove.Update();
                benchMovesCompleted &= benchMove.Completed;
            }
        }

        if (_reinforcementJoinMove != null)
        {
            _reinforcementJoinMove.Update();

            if (_reinforcementJoinMove.Completed && benchMovesCompleted)
            {
                // The walk and the drop reuse the same move field, and _fallMove records that the
                // walk is done and the drop is running.
                if(_fallMove == true)
                {
                    _nextReinforcement.Dismiss();
                    OnCommandCompleted();
                }
                else
                {
                    _fallMove = true;
                    Vector3 endPos = _nextReinforcement.transform.position + new Vector3(0f, -10f, 0f);
                    _reinforcementJoinMove = new CharacterMove(_nextReinforcement, CharacterMove.AnimMoveTrigger.IMMEDIATE, _nextReinforcement.transform.position, endPos, 25f, _nextReinforcement.transform.rotation, Quaternion.LookRotation(endPos - _nextReinforcement.transform.position));
                }
            }
        }
        else if (benchMovesCompleted)
        {
            OnCommandCompleted();
        }
    }
}
