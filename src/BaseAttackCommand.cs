using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The common flow of a weapon attack: the attacker strikes with the weapon of the tile's kind at
/// the level of the link's strength, the "_attack" sequence of its animator runs the skill when the
/// blow lands, and each living target is hit.
/// </summary>
public abstract class BaseAttackCommand : BaseCommand
{
	private readonly int _paramAttackLevel = Animator.StringToHash("ParamAttackLevel");

	/// <summary>
	/// The attack animation's level, 1 to 3, from the link's force.
	/// </summary>
	protected readonly int kAttackLevel;

	protected BaseAttackCommand(ConnectionInfo info, int level, bool focusCommand) : base(info, focusCommand)
	{
		kAttackLevel = level;
	}

	protected override void PopulateCustomTarget()
	{
	}

	protected override void OnCommandStart()
	{
		CharacterAnimatorComponent animator = _character.CharacterAnimator;
		_sequenceID = animator.SequenceID + "_attack";

		animator.SetFloat(_paramAttackLevel, kAttackLevel);

		AbilityType abilityType = _tileType.AbilityType;
		if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
		{
			_character.OnActionPreparation(abilityType);
		}

		_character.OnAttack();

		_sequenceManager.CreateSequence(_sequenceID);

		GearSetController gearSet = _character.Character.GearSetController;
		WeaponType weaponType = abilityType == AbilityType.AttackRanged ? gearSet.RangedWeaponType : gearSet.MeleeWeaponType;
		object[] paramObject = { "Level", kAttackLevel, "WeaponType", weaponType };

		_sequenceManager.AddActionToSequence(_sequenceID, "AttackParticles", animator.SequenceAnimAttackParticles, paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", SetClosingAnimState, paramObject);
		_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", OnExecuteSkill);

		foreach (BoardCell targetCell in _targetCells)
		{
			CharacterComponent target = targetCell.Content as CharacterComponent;
			if (target != null && !target.IsDefeated())
			{
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackHitParticles", target.CharacterAnimator.SequenceAnimHitParticles, paramObject);
				_sequenceManager.AddActionToSequence(_sequenceID, "AttackOnHit", target.CharacterAnimator.SequenceAnimHit);
				target.OnAttacked();
			}
		}

		_sequenceManager.AddActionToSequence(_sequenceID, "AttackEndOfAnim", SequenceEndOfAnim, paramObject);
		_sequenceManager.StartSequence(_sequenceID);
	}

	/// <summary>
	/// The command ends when the attacker leaves the state it was in at the blow; an attack that
	/// ends with its animation overrides this.
	/// </summary>
	protected virtual void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
	}

	protected override void OnCommandCompleted()
	{
		if (_state != ECommandState.Started)
		{
			return;
		}

		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true));

		base.OnCommandCompleted();
	}
}
