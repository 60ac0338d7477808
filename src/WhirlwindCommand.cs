/*
 * Special action that replaces the base start entirely. It casts and builds a sequence with attack
 * particles on SpecialAttackParticles, hit particles and hit animations for each live target, the
 * closing state and skill execution on SpecialAttackHit, and completion on SpecialEndOfAnim.
 * Completion despawns every object in the Prop pool, idles the caster and ends the sequence in a
 * Task.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class WhirlwindCommand : BaseSpecialActionCommand
{
	public WhirlwindCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent	anim	= _character.CharacterAnimator;
		
		_sequenceID	= anim.SequenceID + "_special";
		
		_character.OnCast();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		// One array shared by every action that takes parameters, carrying only the name
		// Whirlwind.
		object[] paramObject	= { "Whirlwind" };
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", new Sequence.SequenceOperation(anim.SequenceAnimAttackParticles), paramObject);
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(SetClosingAnimState), paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", new Sequence.SequenceOperation(OnHitParticles), paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(OnExecuteSkill), null);
		
		for (int i = 0; i < _targetCells.Count; i++)
		{
			if (_targetCells[i].Content != null && _targetCells[i].Content is CharacterComponent)
			{
				CharacterComponent targetCharacterComponent	= _targetCells[i].Content as CharacterComponent;
				if (targetCharacterComponent != null && targetCharacterComponent.IsDefeated() == false)
				{
					_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", new Sequence.SequenceOperation(targetCharacterComponent.CharacterAnimator.SequenceAnimHitParticles), paramObject);
					_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(targetCharacterComponent.CharacterAnimator.SequenceAnimHit), null);
					
					// Called while the sequence is being built, before any hit trigger fires.
					targetCharacterComponent.OnAttacked();
				}
			}
		}
		
		// The method group converts to the same SequenceOperation delegate that the other lines
		// build explicitly.
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, paramObject);
		
		_sequenceManager.StartSequence(_sequenceID);
	}
	
	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		OnCommandCompleted();
	}
	
	protected override void OnCommandCompleted()
	{
		// DespawnAll empties the whole shared Prop pool, including props spawned by other sources.
		PoolManager.Pools[Pools.Prop].DespawnAll();
		
		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true));
	
		base.OnCommandCompleted();
	}
}
