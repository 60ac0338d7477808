/*
 * Special action that moves the caster up to its first target and back. On start it records the
 * origin and destination, runs the base start, then adds a SpecialStartMove action. That action
 * and the custom sequence hook each start the next leg only when no move is running. Update drives
 * the move; on completion, OnMoveComplete marks the outward leg done or, after the return leg,
 * completes the command.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class LifeDrainCommand : BaseSpecialActionCommand
{
	protected Vector3		_moveOrigin;
	protected Vector3		_moveDest;
	
	protected CharacterMove	_move;
	/// <summary>
	/// False until the outward move finishes; it chooses which leg SequenceStartMove creates.
	/// </summary>
	protected bool			_firstMoveCompleted;
	
	private int _triggerMove		= Animator.StringToHash("TriggerMove");
	private int _triggerStopMove	= Animator.StringToHash("TriggerStopMove");
	
	private int _paramSpecialType	= Animator.StringToHash("ParamSpecialType");
	private int _paramSpecialMoving	= Animator.StringToHash("ParamSpecialMoving");

	/// <summary>
	/// Offset along world x between the target cell and the destination.
	/// </summary>
	private float _targetDistance	= 1.5f;
	
	public LifeDrainCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_character.CharacterAnimator.ResetTrigger(_triggerStopMove);
		_character.CharacterAnimator.SetBool(_paramSpecialMoving, true);
		
		if(_targetCells.Count > 0)
		{
			SetMovementPositions();
		}
		else
		{
			// With no target the command ends at once and the base start never runs.
			OnCommandCompleted();
			return;
		}
		
		base.OnCommandStart();
		
		
		
		_helper.SpawnPropHandler = SpawnGloves;
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialStartMove", new Sequence.SequenceOperation(SequenceStartMove), null);
	}
	
	protected void SpawnGloves()
	{
		_character.CharacterAnimator.RemoveWeaponOnCharacter();
		
		Transform firstGlove = LoadProp(Props.LifeDrain_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		Transform secondGlove = LoadProp(Props.LifeDrain_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		
		secondGlove.transform.localRotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));
		// Negating all three axes mirrors the glove; a scale of (1,1,1) becomes (-1,-1,-1).
		secondGlove.transform.localScale = new Vector3( -secondGlove.transform.localScale.x, -secondGlove.transform.localScale.y, -secondGlove.transform.localScale.z);
		
		_props.Add(firstGlove);
		_props.Add(secondGlove);
	}
	
	protected override void CustomSequenceHandling(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		CharacterAnimatorComponent	anim	= _character.CharacterAnimator;
		anim.SetFloat(_paramSpecialType, 37);

		SequenceStartMove(triggerInfo, paramObject);
	}
	
	protected virtual void SetMovementPositions()
	{
		if(_targetCells.Count > 0)
		{
			_moveOrigin	= _character.gameObject.transform.position;

			BoardCell target = _targetCells[0];
			
			CharacterComponent targetCharacterComponent	= target.Content != null ? target.Content as CharacterComponent : null;
			bool isTargetPlayer = (targetCharacterComponent == null || targetCharacterComponent.IsAIPlayer);
			
			// Example: a cell at (4,0,2) holding an AI character or no character gives (2.5,0,2);
			// a non-AI character gives (5.5,0,2).
			_moveDest = target.gameObject.transform.position + new Vector3(isTargetPlayer ? -_targetDistance : _targetDistance, 0, 0);
		}
	}
	
	protected void SequenceStartMove(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		// This guard keeps a second trigger from restarting a leg that is already in progress.
		if(_move == null)
		{
			if(_firstMoveCompleted == false)
			{
				_move	= new CharacterMove(_character, CharacterMove.AnimMoveTrigger.ANIM_SPECIAL_IDLE, _moveOrigin, _moveDest, 18);
			
				_move.Start(false);
			}
			else
			{
				// The return leg starts immediately and passes the current rotation as both
				// rotations.
				_move	= new CharacterMove(_character, CharacterMove.AnimMoveTrigger.IMMEDIATE, _moveDest, _moveOrigin, 18, _character.gameObject.transform.rotation, _character.gameObject.transform.rotation);
				
				_move.Start(false);
			}
		}
	}
	
	/// <summary>
	/// The end-of-animation and closing-state overrides both have no body; completion comes from
	/// OnMoveComplete instead.
	/// </summary>
	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}
	
	protected override void SetClosingAnimState(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}
	

	protected void OnMoveComplete()
	{
		if(_firstMoveCompleted == true)
		{
			OnCommandCompleted();
		}
		else
		{
			_firstMoveCompleted = true;
		}
	}
	
	protected override void OnCommandCompleted()
	{
		_character.CharacterAnimator.SetWeaponOnCharacter();
		_character.CharacterAnimator.ResetTrigger(_triggerMove);
	
		base.OnCommandCompleted();
	}
	
	public override void Update()
	{
		base.Update();
		
		if(_move != null)
		{
			_move.Update();
			
			if(_move.Completed)
			{
				OnMoveComplete();
				
				// Cleared after OnMoveComplete so the next SequenceStartMove can create the return
				// leg.
				_move = null;
			}
		}
	}
}
