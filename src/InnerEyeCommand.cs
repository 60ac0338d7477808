/*
 * Special command that prepares the caster with special type 48 when needed, casts, and builds a
 * sequence that plays the inner-eye animation at start. On BlessingEffect it sets the closing
 * state, executes the skill and plays a blessed effect, carrying a clear-status flag, on each live
 * target. SpecialEndOfAnim completes the command, which idles the caster and ends the sequence.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class InnerEyeCommand : BaseCommand
{
	private int _paramSpecialType	= Animator.StringToHash("ParamSpecialType");
	
	public InnerEyeCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}

	protected override void PopulateCustomTarget()
	{
	
	}
	
	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent	anim	= _character.CharacterAnimator;
		
		_sequenceID	= anim.SequenceID + "_special";
		
		if(_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.CharacterAnimator.SetFloat(_paramSpecialType, 48);
			_character.OnActionPreparation(AbilityType.Special);
		}
		
		_character.OnCast();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, new Sequence.SequenceOperation(anim.SequenceAnimInnerEying), null);
		
		_sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", new Sequence.SequenceOperation(SetClosingAnimState), null);
		_sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", new Sequence.SequenceOperation(OnExecuteSkill), null);
		for (int i=0; i < _targetCells.Count; ++i)
		{
			CharacterComponent targetPlayer	= _targetCells[i].Content as CharacterComponent;
			if (targetPlayer != null && targetPlayer.IsDefeated() == false)
			{
				// Holds the same two values for every target, but a fresh array is built for each
				// one.
				object[] paramObject = { 0, "ClearStatusEffect" };
				_sequenceManager.AddActionToSequence(_sequenceID, "BlessingEffect", new Sequence.SequenceOperation(targetPlayer.CharacterAnimator.SequenceAnimBlessed), paramObject);
			}
		}
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", new Sequence.SequenceOperation(SequenceEndOfAnim), null);
		
		_sequenceManager.StartSequence(_sequenceID);

		
	}
	
	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		OnCommandCompleted();
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
		// Rebuilds the id from the animator instead of reading _sequenceID; it matches only while
		// the animator's SequenceID is unchanged since OnCommandStart.
		new Task(_sequenceManager.EndSequence(_character.CharacterAnimator.SequenceID + "_special", true));
	
		base.OnCommandCompleted();
	}	
}
