/*
 * Command built from a character component rather than connection info, with empty target, start
 * and completion overrides.
 */
using UnityEngine;

public class TacticalCommand : BaseCommand
{
	public TacticalCommand(CharacterComponent character):
		base(character)
	{
	}

	protected override void PopulateCustomTarget()
	{
	
	}

	protected override void OnCommandStart()
	{
		
	}

	protected override void OnCommandCompleted()
	{
		
	}
}
