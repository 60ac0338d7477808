using UnityEngine;

/// <summary>
/// The Empire boss's ranged attack. The boss transforms before it fires; once the transformation
/// is over it is out of its mega defence, so the blows it takes show its regular hurt parts again.
/// </summary>
public class AttackEmpireBossRangedCommand : BaseAttackCommand
{
	private readonly int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");

	public AttackEmpireBossRangedCommand(ConnectionInfo info, int level, bool focusCommand) :
		base(info, level, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		base.OnCommandStart();

		_sequenceManager.AddActionToSequence(_sequenceID, "TransformationBeforeCompleted", LeaveMegaDefence);
	}

	private void LeaveMegaDefence(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		_character.CharacterAnimator.SetFloat(_paramIsMegaDefence, 0f);
	}
}
