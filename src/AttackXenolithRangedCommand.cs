/*
 * Runs a ranged attack for a character that has a XenolithAnimatorComponent. On start it hooks the
 * animator's move callbacks and enters action preparation when needed. It then builds and starts a
 * sequence whose triggers fire the closing state, skill execution and per-target hit effects. The
 * animator later calls MoveToTarget and then MoveBackToOrigin; they must run in that order because
 * the second restores the position saved by the first.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class AttackXenolithRangedCommand : BaseAttackCommand
{
	private XenolithAnimatorComponent _animatorComponent;
	/// <summary>
	/// Written by MoveToTarget and read by MoveBackToOrigin; it stays at the zero vector until
	/// MoveToTarget first runs.
	/// </summary>
	private Vector3 _startPosition;
	
	private int _paramAttackLevel	= Animator.StringToHash("ParamAttackLevel");
	
	public AttackXenolithRangedCommand(ConnectionInfo info, int level, bool focusCommand, float secondaryTargetsPowerRatio = 1) :
		base(info, level, focusCommand)
	{
		_secondaryTargetsPowerRatio = secondaryTargetsPowerRatio;
		// Looked up once here; OnCommandStart dereferences it, so the character hierarchy must
		// contain a XenolithAnimatorComponent.
		_animatorComponent = _character.gameObject.GetComponentInChildren<XenolithAnimatorComponent>();
	}

	protected override void PopulateCustomTarget()
	{
	
	}
	
	protected override void OnCommandStart()
	{
		_animatorComponent.MoveToTargetHandler = MoveToTarget;
		_animatorComponent.MoveToInitialPositionHandler = MoveBackToOrigin;
		
		CharacterAnimatorComponent	anim	= _character.CharacterAnimator;
		
		_sequenceID	= anim.SequenceID + "_attack";
		
		anim.SetFloat(_paramAttackLevel, kAttackLevel);

		// AI characters always re-enter preparation; a human player already in ActionPreparation
		// skips it.
		if(_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(AbilityType.AttackRanged);
		}
		
		_character.OnAttack();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		// Key/value pairs shared by the closing-state, hit-particle and end-of-animation actions.
		object[] paramObject	= { "Level",	kAttackLevel, "WeaponType", _character.Character.GearSetController.RangedWeaponType };
		
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", new Sequence.SequenceOperation(SetClosingAnimState), paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", new Sequence.SequenceOperation(OnExecuteSkill), null);
		
		for (int i = 0; i < _targetCells.Count; i++)
		{
			CharacterComponent	target	= _targetCells[i].Content as CharacterComponent;
			
			if(target != null && target.IsDefeated() == false)
			{
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackHitParticles", new Sequence.SequenceOperation(target.CharacterAnimator.SequenceAnimHitParticles), paramObject);
				
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", new Sequence.SequenceOperation(target.CharacterAnimator.SequenceAnimHit), null);
				
				// Called while the sequence is being built, before any hit trigger fires.
				target.OnAttacked();
			}
		}
		
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackEndOfAnim", new Sequence.SequenceOperation(SequenceEndOfAnim), paramObject);
		_sequenceManager.StartSequence(_sequenceID);
	}
		
	protected void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}
	
	protected override void OnCommandCompleted()
	{
		base.OnCommandCompleted();
	}
	
	protected void MoveToTarget()
	{
		_startPosition = _character.transform.position;	
		// Uses only the first target cell, so _targetCells must hold at least one cell.
		_character.transform.position = _targetCells[0].transform.position;
	}
	
	protected void MoveBackToOrigin()
	{
		_character.transform.position = _startPosition;
	}
}
