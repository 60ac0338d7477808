/*
 * Defend command that enters faction-ability preparation when needed, switches the character to
 * its defend state and executes the skill at once, then completes from Update once the elapsed
 * time passes the delay.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class DefenseCommand : BaseCommand
{
	private const float kAnimationDelay		= 1.5f;
	
	public DefenseCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}

	protected override void PopulateCustomTarget()
	{
	
	}
	
	protected override void OnCommandStart()
	{
		if(_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(Lorrorio.SabersEdge.Data.AbilityType.Faction);
		}
		
		_character.OnDefend(true, false);
		
		ExecuteSkill();
	}
	
	private int PercentageConverter(float ratio)
	{
		return 0;
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
	
		base.OnCommandCompleted();
	}
	
	public override void Update()
	{
		base.Update();
		
		// The comparison is strict, so at exactly 1.5 the command keeps running.
		if(_elapsedTime > kAnimationDelay)
			OnCommandCompleted();
	}
}
