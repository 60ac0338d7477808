/*
 * Special action whose end-of-animation trigger completes the command; completion idles the
 * character, ends the sequence in a Task and then runs the base completion.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class LocustCommand : BaseSpecialActionCommand
{

	public LocustCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	

	
	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		OnCommandCompleted();
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true));
	
		base.OnCommandCompleted();
	}
}
