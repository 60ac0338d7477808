/*
 * No entry or exit effect. While this is the current state, the machine accepts only a change to
 * Idle.
 */
using UnityEngine;

public class CharacterStateDefeated : CharacterStateBase
{
    public CharacterStateDefeated(CharacterStateMachine stateMachine)
        : base(stateMachine)
    {
    }

    public override void OnEnter()
    {
    }

    public override void OnExit()
    {
    }
}
