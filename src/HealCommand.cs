/*
 * Healing command that builds its own sequence. The caster's healing animation plays on the
 * sequence start trigger; skill execution and a healed effect for each live target run on
 * HealingEffect; the closing state and completion run on SpecialEndOfAnim. Completion idles the
 * caster, ends the sequence in a Task and then calls the base completion.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class HealCommand : BaseCommand
{
	private int _paramSpecialType	= Animator.StringToHash("ParamSpecialType");
	
	public HealCommand(ConnectionInfo info, bool focusCommand):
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
			// Set before OnActionPreparation so the special type is already in the animator when
			// preparation begins; a human player already in ActionPreparation skips both calls.
			_character.CharacterAnimator.SetFloat(_paramSpecialType, 10);
			_character.OnActionPreparation(AbilityType.Special);
		}

		_character.OnCast();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, new Sequence.SequenceOperation(anim.SequenceAnimHealing), null);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", new Sequence.SequenceOperation(SetClosingAnimState), null);
		_sequenceManager.AddActionToSequence(_sequenceID, "HealingEffect", new Sequence.SequenceOperation(OnExecuteSkill), null);
		
		foreach (BoardCell target in _targetCells)
		{
			CharacterComponent targetCharacterComponent	= target.Content as CharacterComponent;
			// Cells whose content is not a character give null from the cast and are skipped, as
			// are defeated characters.
			if (targetCharacterComponent != null && targetCharacterComponent.IsDefeated() == false)
			{
				object[] paramObject = { 0 };
				_sequenceManager.AddActionToSequence(_sequenceID, "HealingEffect", new Sequence.SequenceOperation(targetCharacterComponent.CharacterAnimator.SequenceAnimHealed), paramObject);
			}
		}
		
		// Registered on the same trigger as SetClosingAnimState, after it.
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
		new Task(_sequenceManager.EndSequence(_sequenceID, true));
	
		base.OnCommandCompleted();
	}	
}
