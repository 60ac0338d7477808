using UnityEngine;

/// <summary>
/// The Empire boss's gear special: the boss takes its mega defence form, in which the blows it
/// takes show its mega defence hurt parts, until its next attack transforms it back.
/// </summary>
public class MegaDefenceCommand : BaseSpecialActionCommand
{
	private readonly int _paramIsMegaDefence = Animator.StringToHash("ParamIsMegaDefence");

	public MegaDefenceCommand(ConnectionInfo info, bool focusCommand) :
		base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		_character.CharacterAnimator.SetFloat(_paramIsMegaDefence, 1f);

		base.OnCommandStart();
	}
}
