using UnityEngine;

public class CharacterStateMoving : CharacterStateBase
{
    /// <summary>
    /// This state does nothing on enter or exit.
    /// </summary>
    public CharacterStateMoving(CharacterStateMachine stateMachine)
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
