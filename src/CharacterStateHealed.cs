/*
 * State with no entry or exit effect, and it is not among the states the machine registers.
 */
using UnityEngine;

public class CharacterStateHealed : CharacterStateBase
{
    public CharacterStateHealed(CharacterStateMachine stateMachine)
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
