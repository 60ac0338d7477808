/*
 * On entry it fires TriggerAction and starts the sequence named by the animator's SequenceID plus
 * _defence, so an ID of knight starts knight_defence. Exit does nothing.
 */
using UnityEngine;

public class CharacterStateDefending : CharacterStateBase
{	
	#region shader var id

	private readonly int _triggerAction = Animator.StringToHash("TriggerAction");

	#endregion


    public CharacterStateDefending(CharacterStateMachine stateMachine)
        : base(stateMachine)
    {
    }
    
    public override void OnEnter()
    {
        _stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerAction);
        _sequenceManager.StartSequence(_stateMachine.CharacterComponent.CharacterAnimator.SequenceID + "_defence");
    }

    public override void OnExit()
    {
    }
}
