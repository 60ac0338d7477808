/*
 * State entered before an action. On entry it writes the character's active ability, cast to an
 * integer, into the animator's ParamActionStance, which the idle state later resets to 0. Exit
 * does nothing.
 */
using UnityEngine;

public class CharacterStateActionPreparation : CharacterStateBase
{
	#region shader var id

	private readonly int _paramActionStance = Animator.StringToHash("ParamActionStance");

	#endregion


	public CharacterStateActionPreparation(CharacterStateMachine stateMachine)
		: base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		_stateMachine.CharacterComponent.CharacterAnimator.SetInteger(_paramActionStance, (int)_stateMachine.CharacterComponent.ActiveAbility);
	}

	public override void OnExit()
	{
	}
}
