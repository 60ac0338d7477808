/*
 * Special command that builds its own sequence: attack particles carrying the tile type, then on
 * SpecialAttackHit the closing state, skill execution and hit animations on live targets, and
 * completion on SpecialEndOfAnim. The animation's prop-spawn event hides the mesh under weapon
 * bone 1 and attaches a bottle there. Completion returns the bottle to the Prop pool and shows the
 * mesh again before idling.
 */
using UnityEngine;
using Lorrorio.Core;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;

public class RumHealingCommand : BaseCommand
{
	private AnimationEventHelper _helper;
	
	private Vector3 _origin;
	
	private MeshRenderer _placeHolderMesh;
	private Transform _bottle;
		
	public RumHealingCommand(ConnectionInfo info, bool focusCommand):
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
		
		// Looked up on each start among the character's children; a helper must exist there or the
		// next line fails.
		AnimationEventHelper helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();
		
		helper.SpawnPropHandler = SpawnBottle;
		
		// Unlike the heal and inner-eye commands, no preparation step runs before casting.
		_character.OnCast();
		
		_sequenceManager.CreateSequence(_sequenceID, false);
		
		// Shared by the particle, closing-state and hit-particle actions: the tile type id, then
		// 0.
		object[] paramObject	= { _tileType.TypeId, 0 };
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", new Sequence.SequenceOperation(anim.SequenceAnimAttackParticles), paramObject);
		
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(SetClosingAnimState), paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(OnExecuteSkill), null);
		
		foreach (BoardCell target in _targetCells)
		{
			CharacterComponent targetCharacterComponent	= target.Content as CharacterComponent;
			if (targetCharacterComponent != null && targetCharacterComponent.IsDefeated() == false)
			{	
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", new Sequence.SequenceOperation(targetCharacterComponent.CharacterAnimator.SequenceAnimHitParticles), paramObject);
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", new Sequence.SequenceOperation(targetCharacterComponent.CharacterAnimator.SequenceAnimHit), null);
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
		// Both null checks cover completion before the spawn event has ever fired.
		if(_bottle != null)
			PoolManager.Pools[Pools.Prop].Despawn(_bottle);
		
		if(_placeHolderMesh != null)
			_placeHolderMesh.gameObject.SetActive(true);
		
		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true));
	
		base.OnCommandCompleted();
	}	
	
	protected void SpawnBottle()
	{
		// Uses GetComponent on the root object, not its children, unlike the helper lookup.
		CharacterAnimatorComponent	anim = _character.gameObject.GetComponent<CharacterAnimatorComponent>();
		
		// Only the first MeshRenderer under the bone is hidden and remembered.
		if(anim.WeaponBone1.GetComponentInChildren<MeshRenderer>() != null)
		{
			_placeHolderMesh = anim.WeaponBone1.GetComponentInChildren<MeshRenderer>();
			_placeHolderMesh.gameObject.SetActive(false);
		}
			
		
		// The bottle is not added to any list; _bottle alone lets completion despawn it.
		_bottle = LoadProp(Props.Bottle_prefab, _character.CharacterAnimator.WeaponBone1.transform);
	}
}
