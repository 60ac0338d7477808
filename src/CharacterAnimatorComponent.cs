using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The fighter's animator. It carries the weapons of the current gear set on the hand bones,
/// switches between melee and ranged, plays the reactions the commands' sequences ask for, and
/// passes the animation events of the clips on to the fighter's sequences.
/// </summary>
public class CharacterAnimatorComponent : MonoBehaviour
{
	#region shader var id

	private readonly int _stateRoot = Animator.StringToHash("Root");
	private readonly int _stateActionIdle = Animator.StringToHash("ActionIdle");
	private readonly int _stateSpecialIdle = Animator.StringToHash("SpecialIdle");
	private readonly int _useRangeWeapon = Animator.StringToHash("UseRangeWeapon");
	private readonly int _paramStun = Animator.StringToHash("ParamStun");
	private readonly int _triggerHit = Animator.StringToHash("TriggerHit");
	private readonly int _triggerHealing = Animator.StringToHash("TriggerHealing");
	private readonly int _triggerHealed = Animator.StringToHash("TriggerHealed");
	private readonly int _triggerBlessing = Animator.StringToHash("TriggerBlessing");
	private readonly int _triggerBlessed = Animator.StringToHash("TriggerBlessed");
	private readonly int _triggerInnerEye = Animator.StringToHash("TriggerInnerEye");
	private readonly int _triggerEndOfDefense = Animator.StringToHash("TriggerEndOfDefense");

	#endregion

	/// <summary>
	/// The suffixes of the sequences the commands build on SequenceID; an animation event is
	/// passed to each, and only the one running takes it.
	/// </summary>
	private static readonly string[] kSequenceSuffixes = { "", "_attack", "_special", "_defence", "_switchWeapon" };

	private const string kClearStatusEffect = "ClearStatusEffect";

	public GameObject WeaponBone1;
	public GameObject WeaponBone2;

	private Animator _animator;
	private CharacterComponent _characterComponent;
	private SequenceManager _sequenceManager;
	private string _sequenceID;
	private bool _isMelee = true;
	private Transform[] _weapons = new Transform[0];

	public Animator CharacterAnimator
	{
		get { return _animator; }
	}

	/// <summary>
	/// Names this fighter's sequences; unique per fighter, so two copies of one character do not
	/// share them.
	/// </summary>
	public string SequenceID
	{
		get { return _sequenceID; }
	}

	/// <summary>
	/// Runs once the fighter is set up: finds the animator, readies the fighter's own sequences
	/// and puts the weapon it starts with in its hands.
	/// </summary>
	public void Init()
	{
		_animator = GetComponentInChildren<Animator>();
		_characterComponent = GetComponent<CharacterComponent>();
		_sequenceManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").SequenceManager;
		_sequenceID = gameObject.name + "_" + GetInstanceID();

		_sequenceManager.CreateSequence(_sequenceID + "_defence");
		_sequenceManager.CreateSequence(_sequenceID + "_switchWeapon");

		Character character = _characterComponent != null ? _characterComponent.Character : null;
		_isMelee = character == null || !character.StartWithRangedWeapon;
		EquipWeapons();
	}

	#region Animator

	public void SetTrigger(int id)
	{
		if (_animator != null) _animator.SetTrigger(id);
	}

	public void ResetTrigger(int id)
	{
		if (_animator != null) _animator.ResetTrigger(id);
	}

	public void SetFloat(int id, float value)
	{
		if (_animator != null) _animator.SetFloat(id, value);
	}

	public void SetInteger(int id, int value)
	{
		if (_animator != null) _animator.SetInteger(id, value);
	}

	public void SetBool(int id, bool value)
	{
		if (_animator != null) _animator.SetBool(id, value);
	}

	public void Play(int stateHash)
	{
		if (_animator != null) _animator.Play(stateHash);
	}

	public bool IsInAnimStateByHash(int stateHash)
	{
		return _animator != null && _animator.GetCurrentAnimatorStateInfo(0).shortNameHash == stateHash;
	}

	public bool IsInRootAnim()
	{
		return IsInAnimStateByHash(_stateRoot);
	}

	public bool IsInActionIdleAnim()
	{
		return IsInAnimStateByHash(_stateActionIdle);
	}

	public bool IsInSpecialIdleAnim()
	{
		return IsInAnimStateByHash(_stateSpecialIdle);
	}

	public void SetStunAnim(bool stunned)
	{
		SetBool(_paramStun, stunned);
	}

	public void TriggerEndOfDefense()
	{
		SetTrigger(_triggerEndOfDefense);
	}

	#endregion

	#region Weapons

	/// <summary>
	/// Takes the melee (true) or the ranged weapon in hand. True when it was not in hand already.
	/// </summary>
	public bool SetWeaponType(bool melee)
	{
		if (_isMelee == melee)
		{
			return false;
		}

		_isMelee = melee;
		EquipWeapons();
		return true;
	}

	/// <summary>
	/// Hides the weapons, for a special that puts props in the hands.
	/// </summary>
	public void RemoveWeaponOnCharacter()
	{
		foreach (Transform weapon in _weapons.Where(w => w != null))
		{
			weapon.gameObject.SetActive(false);
		}
	}

	public void SetWeaponOnCharacter()
	{
		foreach (Transform weapon in _weapons.Where(w => w != null))
		{
			weapon.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The weapon of the current gear set for the kind in hand: a left-handed one on the second
	/// bone, a right-handed one on the first, a two-handed pair on both.
	/// </summary>
	private void EquipWeapons()
	{
		foreach (Transform weapon in _weapons.Where(w => w != null))
		{
			Object.Destroy(weapon.gameObject);
		}
		_weapons = new Transform[0];

		SetBool(_useRangeWeapon, !_isMelee);

		if (_characterComponent == null || _characterComponent.Character == null || WeaponBone1 == null || WeaponBone2 == null)
		{
			return;
		}

		GearSetController gearSet = _characterComponent.Character.GearSetController;
		WeaponType weaponType = _isMelee ? gearSet.MeleeWeaponType : gearSet.RangedWeaponType;
		GearVisual gearVisual = _isMelee ? gearSet.MeleeGearVisual : gearSet.RangedGearVisual;
		CharacterRendererComponent renderer = _characterComponent.CharacterRenderer;
		if (weaponType == null || gearVisual == null || renderer == null)
		{
			return;
		}

		bool twoHanded = weaponType.WieldingType == WieldingType.TwoHanded;
		if (weaponType.WieldingType == WieldingType.LeftHanded || twoHanded)
		{
			Transform left = renderer.LoadWeapon(WeaponBone2.transform, WieldingType.LeftHanded, gearVisual, twoHanded);
			renderer.AddWeaponMaterial(left);
			_weapons = _weapons.Concat(new[] { left }).ToArray();
		}
		if (weaponType.WieldingType == WieldingType.RightHanded || twoHanded)
		{
			Transform right = renderer.LoadWeapon(WeaponBone1.transform, WieldingType.RightHanded, gearVisual, twoHanded);
			renderer.AddWeaponMaterial(right);
			_weapons = _weapons.Concat(new[] { right }).ToArray();
		}
	}

	#endregion

	#region Sequence operations

	/// <summary>
	/// The attacker's effect at the moment it strikes: the weapon's for an attack (parameters
	/// "Level", level, "WeaponType", weapon type), else the cast effect of its special.
	/// </summary>
	public void SequenceAnimAttackParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		int level;
		WeaponType weaponType;
		if (TryGetWeaponParameters(paramObject, out level, out weaponType))
		{
			_characterComponent.AttackParticleAttack(level, weaponType);
		}
		else
		{
			_characterComponent.SpecialCastVFX();
		}
	}

	/// <summary>
	/// The effect on a target that is hit: the weapon's for an attack, else that of the special
	/// whose tile type id is passed.
	/// </summary>
	public void SequenceAnimHitParticles(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		int level;
		WeaponType weaponType;
		if (TryGetWeaponParameters(paramObject, out level, out weaponType))
		{
			_characterComponent.AttackParticleHit(level, weaponType);
		}
		else if (paramObject != null && paramObject.Length > 0 && paramObject[0] is ETileTypeId)
		{
			_characterComponent.SpecialTargetVFX((ETileTypeId)paramObject[0]);
		}
	}

	public void SequenceAnimHit(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		if (_characterComponent == null || !_characterComponent.IsDefeated())
		{
			SetTrigger(_triggerHit);
		}
	}

	public void SequenceAnimHealing(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		SetTrigger(_triggerHealing);
	}

	public void SequenceAnimHealed(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		SetTrigger(_triggerHealed);
	}

	public void SequenceAnimBlessing(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		SetTrigger(_triggerBlessing);
	}

	/// <summary>
	/// A blessing passed "ClearStatusEffect" also rids the fighter of its harmful buffs.
	/// </summary>
	public void SequenceAnimBlessed(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		SetTrigger(_triggerBlessed);

		if (paramObject != null && paramObject.Contains(kClearStatusEffect) && _characterComponent != null)
		{
			_characterComponent.BuffHandler.RemoveBuffs(buff => buff.BuffConnotation == BuffConnotation.Negative);
		}
	}

	public void SequenceAnimInnerEying(SequenceTriggerInfo triggerInfo, object[] paramObject)
	{
		SetTrigger(_triggerInnerEye);
	}

	private static bool TryGetWeaponParameters(object[] paramObject, out int level, out WeaponType weaponType)
	{
		level = 0;
		weaponType = null;
		if (paramObject == null)
		{
			return false;
		}

		for (int i = 0; i + 1 < paramObject.Length; i += 2)
		{
			string key = paramObject[i] as string;
			if (key == "Level" && paramObject[i + 1] is int)
			{
				level = (int)paramObject[i + 1];
			}
			else if (key == "WeaponType")
			{
				weaponType = paramObject[i + 1] as WeaponType;
			}
		}

		return level > 0 && weaponType != null;
	}

	#endregion

	#region Animation events

	/// <summary>
	/// Called by the clips' animation events with a trigger name ("AttackOnHit",
	/// "SpecialEndOfAnim"...): the fighter's running sequence runs the actions waiting for it.
	/// </summary>
	public void OnAnimationEvent(string trigger)
	{
		if (_sequenceManager == null || _sequenceID == null)
		{
			return;
		}

		foreach (string suffix in kSequenceSuffixes)
		{
			_sequenceManager.Trigger(new SequenceTriggerInfo(_sequenceID + suffix, trigger));
		}
	}

	#endregion
}
