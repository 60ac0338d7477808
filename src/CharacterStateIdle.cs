/*
 * On entry it sets the animator's ParamActionStance to 0, clearing the stance that action
 * preparation wrote from the active ability. Exit does nothing.
 */
using UnityEngine;

public class CharacterStateIdle : CharacterStateBase
{
	#region shader var id

	
	private readonly int _paramActionStance = Animator.StringToHash("ParamActionStance");

	#endregion


    public CharacterStateIdle(CharacterStateMachine stateMachine)
        : base(stateMachine)
    {
    }

    public override void OnEnter()
    {
		_stateMachine.CharacterComponent.CharacterAnimator.SetInteger(_paramActionStance, 0);
    }

    public override void OnExit()
    {
    }
}
