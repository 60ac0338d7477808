/*
 * Command with focus off that, on start, only launches a Task; the Task waits one second of scaled
 * game time, then idles the character and runs the base completion.
 */
using Lorrorio.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TileClearingCommand : BaseCommand
{
	public TileClearingCommand(ConnectionInfo info):
		base(info, false)
	{
	}

	protected override void PopulateCustomTarget()
	{
	
	}
	
	protected override void OnCommandStart()
	{
		new Task(TriggerCommendComplete());
		
	}
	
	protected IEnumerator TriggerCommendComplete()
	{
		yield return new WaitForSeconds(1);
		
		OnCommandCompleted();	
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
		
		base.OnCommandCompleted();
	}
}
