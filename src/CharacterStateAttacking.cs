/*
 * On entry it fires the animator's TriggerAction trigger, whose hash is computed once per
 * instance. Leaving the state does nothing.
 */
using UnityEngine;

public class CharacterStateAttacking : CharacterStateBase
{
	#region shader var id

	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	#endregion

    public CharacterStateAttacking(CharacterStateMachine stateMachine)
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
