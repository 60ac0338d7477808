/*
 * State with no entry or exit effect; entering it only changes the machine's current state.
 */
using UnityEngine;

public class CharacterStateAttacked : CharacterStateBase
{
    public CharacterStateAttacked(CharacterStateMachine stateMachine)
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
