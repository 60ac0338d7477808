/*
 * Special action completed by its end-of-animation trigger; completion idles the character, ends
 * the sequence in a Task, then runs the base completion.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class MeteorCommand : BaseSpecialActionCommand
{

	public MeteorCommand(ConnectionInfo info, bool focusCommand):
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
