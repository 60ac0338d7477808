using UnityEngine;

public class CharacterStateSwitchingWeapon : CharacterStateBase
{
	#region shader var id

	private readonly int _triggerSwitchWeapon = Animator.StringToHash("TriggerSwitchWeapon");

	#endregion

	
    public CharacterStateSwitchingWeapon(CharacterStateMachine stateMachine)
        : base(stateMachine)
    {
    }

    public override void OnEnter()
    {
        _stateMachine.CharacterComponent.CharacterAnimator.SetTrigger(_triggerSwitchWeapon);
        // The sequence started is named from the animator's sequence ID followed by
        // "_switchWeapon".
        _sequenceManager.StartSequence(_stateMachine.CharacterComponent.CharacterAnimator.SequenceID + "_switchWeapon");
    }

    public override void OnExit()
    {
    }
}
