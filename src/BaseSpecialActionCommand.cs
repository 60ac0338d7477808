using System.Collections.Generic;
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The common flow of a special: the caster casts, the "_special" sequence of its animator runs
/// the skill when the special hits and makes each living target react, and the props the special
/// put in the caster's hands go back to their pool at the end. A special sets
/// _helper.SpawnPropHandler to spawn its props when the animation asks for them.
/// </summary>
public abstract class BaseSpecialActionCommand : BaseCommand
{
	private readonly int _paramSpecialType = Animator.StringToHash("ParamSpecialType");

	protected AnimationEventHelper _helper;
	protected List<Transform> _props = new List<Transform>();

	private readonly List<GameObject> _hiddenPlaceholders = new List<GameObject>();

	protected BaseSpecialActionCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
		_helper = _character.gameObject.GetComponentInChildren<AnimationEventHelper>();
		if (_helper == null)
		{
			// The clips' events reach the components beside the animator.
			Animator animator = _character.CharacterAnimator.CharacterAnimator;
			GameObject host = animator != null ? animator.gameObject : _character.gameObject;
			_helper = host.AddComponent<AnimationEventHelper>();
		}
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		_sequenceID = animator.SequenceID + "_special";

		// The player's character was readied for its special while the link was drawn; the AI's
		// is readied here.
		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			animator.SetFloat(_paramSpecialType, (int)_tileType.TypeId);
			_character.OnActionPreparation(_tileType.AbilityType);
		}

		_character.OnCast();

		_sequenceManager.CreateSequence(_sequenceID);

		object[] paramObject = { _tileType.TypeId };

		_sequenceManager.AddActionToSequence(_sequenceID, Sequence.TRIGGER_START, CustomSequenceHandling, paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackParticles", animator.SequenceAnimAttackParticles, paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", SetClosingAnimState, paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", OnExecuteSkill);

		foreach (BoardCell targetCell in _targetCells)
		{
			CharacterComponent target = targetCell.Content as CharacterComponent;
			if (target != null && !target.IsDefeated())
			{
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHitParticles", target.CharacterAnimator.SequenceAnimHitParticles, paramObject);
				_sequenceManager.AddActionToSequence(_sequenceID, "SpecialAttackHit", target.CharacterAnimator.SequenceAnimHit);
				if (target.IsAIPlayer != _character.IsAIPlayer)
				{
					target.OnAttacked();
				}
			}
		}

		_sequenceManager.AddActionToSequence(_sequenceID, "SpecialEndOfAnim", SequenceEndOfAnim, paramObject);

		_sequenceManager.StartSequence(_sequenceID);
	}

	/// <summary>
	/// Runs when the sequence starts; a special that does more at that moment overrides it.
	/// </summary>
	protected virtual void CustomSequenceHandling(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	/// <summary>
	/// The command ends when the caster leaves the state it was in at the hit; a special that ends
	/// with its animation overrides this.
	/// </summary>
	protected virtual void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	/// <summary>
	/// The special's effect on the caster itself, for a special that strikes around it.
	/// </summary>
	protected void OnHitParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		_character.SpecialTargetVFX(_tileType.TypeId);
	}

	/// <summary>
	/// Hides what the caster holds on its weapon bones, so the special's props take its place.
	/// </summary>
	protected void HidePlaceholdersMesh()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		foreach (GameObject bone in new[] { animator.WeaponBone1, animator.WeaponBone2 })
		{
			if (bone == null)
			{
				continue;
			}

			foreach (MeshRenderer mesh in bone.GetComponentsInChildren<MeshRenderer>())
			{
				if (mesh.gameObject.activeSelf && !_hiddenPlaceholders.Contains(mesh.gameObject))
				{
					mesh.gameObject.SetActive(false);
					_hiddenPlaceholders.Add(mesh.gameObject);
				}
			}
		}
	}

	public override void Update()
	{
		base.Update();
	}

	protected override void OnCommandCompleted()
	{
		if (_state != ECommandState.Started)
		{
			return;
		}

		SpawnPool propPool = PoolManager.Pools[Pools.Prop];
		foreach (Transform prop in _props)
		{
			if (prop != null && propPool.IsSpawned(prop))
			{
				propPool.Despawn(prop);
			}
		}
		_props.Clear();

		foreach (GameObject placeholder in _hiddenPlaceholders)
		{
			if (placeholder != null)
			{
				placeholder.SetActive(true);
			}
		}
		_hiddenPlaceholders.Clear();

		if (_helper != null)
		{
			_helper.SpawnPropHandler = () => {};
		}

		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true));

		base.OnCommandCompleted();
	}
}
