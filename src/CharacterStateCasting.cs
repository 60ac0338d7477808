/*
 * On entry it fires the animator's TriggerAction trigger, as the attacking and defending states
 * also do. Exit does nothing.
 */
using UnityEngine;

public class CharacterStateCasting : CharacterStateBase
{
	#region shader var id

	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	#endregion

    public CharacterStateCasting(CharacterStateMachine stateMachine)
        : base(stateMachine)
    {
    }
    
    public override void OnEnter()
    {
        _stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerAction);
    }

    public override void OnExit()
    {
    }
}
