/*
 * Runs one combat character on the board. Initialize links it to the gameplay manager's sequence
 * and grid managers, builds its renderer, health HUD and animator, and subscribes to grid
 * connection and buff events. Tile connections that touch this character's face call
 * PrepareForAbility, which sets animator parameters and drives a CharacterStateMachine through
 * states such as SwitchingWeapon, ActionPreparation and Idle. Damage goes from ApplyAttackDamage
 * through ChangeDefense, which returns the overflow, into ChangeHealth, which raises the defeat
 * event once health reaches zero. Defeated then runs a coroutine that hides the character, and
 * effects are spawned from pools and despawned on a timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Skills;

public class CharacterComponent : MonoBehaviour, IBoardCellContent
{
	#region Events
	/// <summary>
	/// Each event starts with an empty handler, so Invoke can be called with no subscribers.
	/// </summary>
	public event Action<CharacterComponent>		CharacterDefeatedAnimationCompletedEvent	= a => {};
	public event Action<CharacterComponent>		CharacterDefeatedAnimationStartedEvent		= a => {};
	public event Action<CharacterComponent>		CharacterDefeatedEvent						= a => {};
	/// <summary>
	/// Receives the health share of an attack from ApplyAttackDamage, which is zero or negative.
	/// </summary>
	public event Action<int>					CharacterHealthChangedEvent					= a => {};
	#endregion
	#region Members
	private SequenceManager						_sequenceManager;
	private GridManager							_gridManager;
	private BuffHandler							_buffHandler = new BuffHandler();
	private BuffModifiers						_buffModifiers = new BuffModifiers();
	private Character							_character;
	private bool								_isAIPlayer;
	private int									_healthPointsChange;
	private bool								_isReinforcement;
	private GameObject							_particleAnchor;
	private GridFaceComponent					_gridFace;
	private CharacterAnimatorComponent  		_characterAnimator;
	private CharacterRendererComponent			_characterRenderer;
	private CharacterHealthComponent			_healthComponent;
	private CharacterStateMachine				_stateMachine;
	private AbilityType							_activeAbility;
	
	readonly private int						_paramSpecialType		= Animator.StringToHash("ParamSpecialType");
	readonly private int						_triggerGotoRoot		= Animator.StringToHash("TriggerGotoRoot");
	private Transform							_comboFX				= null;
	/// <summary>
	/// Set when health reaches zero in ChangeHealth and cleared by DisableCharacter once the
	/// character is hidden.
	/// </summary>
	private bool								_isDying				= false;

	#endregion
	#region Accessor
	public BoardCell Cell {
		get { 
			return _cell;
		}
		// Moves the health component under the new cell's transform, so Initialize must have run
		// and the cell must not be null.
		set
		{
			_cell = value;
			_healthComponent.transform.ReParent( _cell.transform); 
		}
	}
	public bool IsAIPlayer 
	{
		get { return _isAIPlayer; }
		set { _isAIPlayer = value; }
	}
	public Character Character 
	{
		get { return _character; }
		set {  _character = value; 	}
	}
	public GridFaceComponent GridFace 
	{
		get {return _gridFace;	}
		set  { _gridFace = value;}
	}

	public CharacterState State 
	{
		get {return _stateMachine.CurrentState; }
	}
	public CharacterHealthComponent HealthComponent 
	{
		get {return _healthComponent;	}
	}
	public CharacterAnimatorComponent CharacterAnimator 
	{
		get {return _characterAnimator; }
	}
	public CharacterRendererComponent CharacterRenderer 
	{
		get {return _characterRenderer; }
	}

	public AbilityType ActiveAbility 
	{
		get { return _activeAbility ;	}
	}
	
	public bool IsReinforcement 
	{
		get { return _isReinforcement;}
		set { _isReinforcement = value; }
	}
	
	public bool IsDying
	{
		get { return _isDying; } 
	}
	#endregion
	#region Core methods
	public void Initialize(Character character, bool isAiPlayer)
	{
		// A null character returns before any field or subscription is set, which leaves the
		// component uninitialised.
		if(character == null)
			return;
		_character = character;
		_character.InitForCombat();
		_isAIPlayer = isAiPlayer;
		var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_sequenceManager = gameplayManager.SequenceManager;
		_gridManager = gameplayManager.GridManager;
		_stateMachine = new CharacterStateMachine(this);
		
		gameObject.name = _character.Localization.Name + "_" +_character.Name;
		
		_characterRenderer = gameObject.AddComponent<CharacterRendererComponent>();
		_characterRenderer.Initialize(Character);
		
		
		// The health HUD prefab is loaded from the world asset bundle, created at the origin, then
		// parented just above the character's pivot.
		GameObject goHud = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,"GUI/Prefabs/Prefab_Character_Health") as GameObject;
		GameObject healthGO = GameObject.Instantiate(goHud, Vector3.zero, Quaternion.identity);
		healthGO.transform.parent = transform;
		healthGO.transform.localPosition = new Vector3(0f, 0.01f, 0f);
		
		_healthComponent = healthGO.GetComponent<CharacterHealthComponent>();
		_healthComponent.Initialize(this);
		
		// The animator is looked up rather than added, so the character's prefab must already
		// carry a CharacterAnimatorComponent.
		_characterAnimator = GetComponent<CharacterAnimatorComponent>();
		_characterAnimator.Init();
		// These grid subscriptions are removed in OnDestroy and also when health reaches zero in
		// ChangeHealth.
		_gridManager.ConnectionUpdatedEvent+=OnConnectionUpdated;
		
		_gridManager.ConnectionCancelledEvent += OnConnectCancelled;
		_buffHandler.OnBuffsChanged += OnBuffsChanged;

		_particleAnchor = transform.FindChild("ParticleAnchor").gameObject;
		// Idle is entered last, once the renderer, health component and animator all exist.
		_stateMachine.ChangeState(CharacterState.Idle);
	}

	void OnDestroy()
	{
		if(_gridManager != null)
		{
			_gridManager.ConnectionUpdatedEvent -= OnConnectionUpdated;
			_gridManager.ConnectionCancelledEvent -= OnConnectCancelled;
		}

		_buffHandler.OnBuffsChanged -= OnBuffsChanged;
		// The predicate accepts every buff, so all buffs are removed when the object is destroyed.
		this.BuffHandler.RemoveBuffs(x=>true);
	}

	void OnBuffsChanged()
	{
		_healthComponent.CharacterHUD.OnBuffChange(_buffHandler.ActiveBuffs);
	}
	
	public void Dismiss()
	{
		GameObject.Destroy(gameObject);
	}

	public bool IsDefeated()
	{
		return _character.Health <=0;
	}
	#endregion
	#region Particles
	public void SpecialCastVFX()
	{
		SpecialType type = _character.OffensiveSkills.SpecialType;
		if(type.VfxCastPrefab == null)
			return;
		// The cast effect becomes a child of the character at its origin and goes back to the pool
		// after five seconds.
		Transform particle = PoolManager.Pools[Pools.VFXAttack].Spawn(type.VfxCastPrefab, this.transform);
		particle.localPosition = Vector3.zero;
		particle.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXAttack].Despawn(particle, 5f);
	}
	public void SpecialTargetVFX(ETileTypeId special)
	{
		// The target effect comes from the special type database by tile id, not from this
		// character's own skills.
		SpecialType type = DataManager.Instance.SpecialTypeDatabase.GetSpecialTypeByTileId(special);
		if(type.VfxTargetPrefab == null)
			return;
		Transform particle = PoolManager.Pools[Pools.VFXHit].Spawn(type.VfxTargetPrefab, this.transform);
		particle.localPosition = Vector3.zero;
		particle.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXHit].Despawn(particle, 5f);
	}
	public void AttackParticleAttack(int attackLevel, WeaponType weapon) {
		// attackLevel counts from 1, so level 1 uses element 0 of the weapon's attack prefabs.
		Transform particle = PoolManager.Pools[Pools.VFXAttack].Spawn(weapon.VfxAttackPrefabs[attackLevel-1], _particleAnchor.transform);
		particle.localPosition = Vector3.zero;
		particle.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXAttack].Despawn(particle, 5f);
	}
	public void AttackParticleHit(int attackLevel, WeaponType weapon)
	{
		Transform particle = PoolManager.Pools[Pools.VFXHit].Spawn(weapon.VfxHitPrefabs[attackLevel-1], _particleAnchor.transform);
		particle.localPosition = Vector3.zero;
		particle.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXHit].Despawn(particle, 5f);
	}

	public void StartComboParticles(Color fxColor) {
		// The start effect is a one-shot that is released after five seconds, while the continuous
		// effect stays in _comboFX until EndComboPaticles.
		Transform particle = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Start, _particleAnchor.transform);
		particle.localPosition = Vector3.zero;
		particle.localRotation = Quaternion.identity;
		PoolManager.Pools[Pools.VFXSpecial].Despawn(particle, 5f);

		_comboFX = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Continuous, _particleAnchor.transform);
		_comboFX.localPosition = Vector3.zero;
		_comboFX.localRotation = Quaternion.identity;

		// Colour helpers from both the start effect and the continuous effect receive the combo
		// colour.
		ParticleColorHelper[] components = particle.GetComponentsInChildren<ParticleColorHelper>();
		components = components.Concat(_comboFX.GetComponentsInChildren<ParticleColorHelper>());
		foreach (ParticleColorHelper colorHelper in components)
		{
			colorHelper.ChangeColor(fxColor);
		}
	}

	public void EndComboPaticles() {
		if(_comboFX != null) {
			// The continuous combo effect goes back to the pool half a second later.
			PoolManager.Pools[Pools.VFXSpecial].Despawn(_comboFX, 0.5f);
		}
	}
	#endregion
	#region CharacterCallbacks
	public void OnMoveStarted()
	{
		_stateMachine.ChangeState(CharacterState.Moving);
	}
	
	public void OnMoveCompleted(CharacterState previousState)
	{
		_stateMachine.ChangeState(CharacterState.Idle);

		// Buffs are told about the move only after the character is back in Idle.
		this.BuffHandler.OnCharacterMoved();
	}

	
	public void OnAttack()
	{
		_stateMachine.ChangeState( CharacterState.Attacking);
	}
	
	public void OnAttacked()
	{
		_stateMachine.ChangeState(CharacterState.Attacked);
	}
	public void OnCast()
	{
		_stateMachine.ChangeState(CharacterState.Casting);
	}

	public void OnIdle()
	{
		_stateMachine.ChangeState(CharacterState.Idle);
	}

	/// <summary>
	/// Leaves the idle loop for the root state, so that a sequence of animations can follow.
	/// </summary>
	public void StopIdle()
	{
		CharacterAnimator.SetTrigger(_triggerGotoRoot);
	}

	/// <summary>
	/// Plays the animations in turn on the character's animator, each once the one before it has run to its end.
	/// </summary>
	public IEnumerator PlayAnimationSequence(params BaseCharacter.AnimationTypes[] animations)
	{
		foreach (BaseCharacter.AnimationTypes animation in animations)
		{
			// The state hash is built from the enum value's name, so animator state names must
			// match the enum names.
			int state = Animator.StringToHash(animation.ToString());
			CharacterAnimator.Play(state);
			// The loop waits at least one frame after Play, then moves on once the animator leaves
			// the state or the clip reaches normalised time 1.
			do
			{
				yield return null;
			}
			while (CharacterAnimator.IsInAnimStateByHash(state) && CharacterAnimator.CharacterAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f);
		}
	}

	public void OnDefend(bool fromDefenseCommand, bool defeated)
	{
		// A defeated character skips both branches. A defence command enters Defending; any other
		// defence starts the sequence named by the animator's SequenceID plus "_defence".
		if(!defeated) {
			if(fromDefenseCommand) {
				_stateMachine.ChangeState(CharacterState.Defending);
			} else {
				_sequenceManager.StartSequence(_characterAnimator.SequenceID+"_defence");
			}
		}
	}
	
	public void OnDefenseChanged(ActionInfos infos)
	{
		// The overflow that ChangeDefense returns is dropped here, so only defence changes.
		ChangeDefense(infos.Amount);
		DispatchDefenceUpdate();
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
	}
	
	public void OnActivePlayerChange()
	{
		// Keeps a defeated character from being put back into Idle when the active player changes.
		if(_stateMachine.CurrentState != CharacterState.Defeated)
			_stateMachine.ChangeState(CharacterState.Idle);
	}
	
	public void OnActionPreparation(AbilityType ability)
	{
		_activeAbility = ability;
		_stateMachine.ChangeState(CharacterState.ActionPreparation);
	}
	
	public void OnSwitchWeapon() 
	{
		_stateMachine.ChangeState(CharacterState.SwitchingWeapon);
	}


	#endregion
	#region ActionImplmentations
	/// <summary>
	/// Returns the damage that defence could not absorb. With Defence 3 and amount -5 it returns
	/// -2, and defence still takes the -5. With Defence 0 and amount -4 it returns -4 and leaves
	/// defence unchanged.
	/// </summary>
	private int ChangeDefense(int amount)
	{
		int remainingDamage = 0 ;
		if(_character.Defence + amount < 0)
			remainingDamage = _character.Defence  + amount;
		if(_character.Defence > 0 || amount >0)
			_character.ChangeDefence(amount);
		return remainingDamage;
	}
	private void ChangeHealth(int amount)
	{
		_character.ChangeHealth(amount);
		// At zero health the character goes to Defeated and raises the defeat event. Player
		// characters are reported to DataTracker, and grid events are no longer handled.
		if(_character.Health <= 0)
		{
			_stateMachine.ChangeState(CharacterState.Defeated);
			CharacterDefeatedEvent.Invoke(this);
			_isDying = true;
			if(!IsAIPlayer) {
				DataTracker.Instance.OnCharacterDeath(Character);
			}
			if(_gridManager != null){
				_gridManager.ConnectionUpdatedEvent -= OnConnectionUpdated;
				_gridManager.ConnectionCancelledEvent -= OnConnectCancelled;
			}
		}
	}
	
	public void ApplyAttackDamage(ActionInfos infos)
	{
		if(_character.IsDead == true)
			return;
		// Every attack deals at least 1 damage: an amount of 0 or 2 becomes -1, and -4 stays -4.
		infos.Amount = Mathf.Min(infos.Amount , -1);
		int damageOverflow = ChangeDefense(infos.Amount); 
		DispatchDefenceUpdate();
		int remaining = damageOverflow; //health damage
		// Handles a hit whose overflow would bring health to zero. If every enemy or every player
		// character is already defeated, health is set to 1 instead. With Health 4,
		// ChangeHealth(-3) leaves 1.
		if((-remaining) >= _character.Health)
		{
			if(_gridManager.StageManager.PlayerManager.AllEnemiesDefeated() || _gridManager.StageManager.PlayerManager.AllPlayerCharactersDefeated())
			{
				ChangeHealth(-_character.Health+1);
			}
			else
			{
				ChangeHealth(remaining);
			}
		}
		else
			ChangeHealth(remaining);
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
		CharacterHealthChangedEvent.Invoke(remaining);
	}
	
	
	
	public void ApplyDefenseDamage(int amount)
	{
		ChangeDefense(amount);
	}
	
	public void ApplyHeal(ActionInfos infos)
	{
		if(!this.BuffModifiers.CanBeHealed())
			return;
		// A negative heal becomes 1, while zero is kept and changes nothing.
		if(infos.Amount < 0) 
			infos.Amount = 1;

		ChangeHealth(infos.Amount);
		_healthComponent.FloatingTextComponent.ShowActionText(infos);
		_healthComponent.CharacterHUD.OnHealthChange();
	}


	#endregion
	#region EventsHandlers
	public void Defeated()
	{
		// The disable coroutine is started, but the completion event fires right away, before the
		// character is hidden.
		new Lorrorio.Core.Task(DisableCharacter());
		CharacterDefeatedAnimationCompletedEvent.Invoke(this);
		if(!IsAIPlayer)
			GridFace.CheckForReinforcementTiles(false);
		// Defence is driven to zero through OnDefenseChanged. Defence 3 gives Amount -3, which
		// also shows floating text and triggers the end-of-defence animation.
		ActionInfos infos = new ActionInfos();
		infos.Amount = -_character.Defence;
		OnDefenseChanged(infos);
		OnDefend(true, true);
	}
	#endregion


	public void DeathTriggered() {
		CharacterDefeatedAnimationStartedEvent.Invoke(this);
	}

	private IEnumerator DisableCharacter() 
	{
		// A zero wait yields once before the death sound is played. The character is hidden and
		// _isDying cleared 0.45 seconds after the sound.
		yield return new WaitForSeconds(0f);
		new SFXEvent(SFXEventType.SFX3DSound, "Character_Death_FX", this.transform).SendSFXEvent();
		yield return new WaitForSeconds(0.45f);
		_isDying = false;
		SetCharacterVisible(false);
		CharacterAnimator.RemoveWeaponOnCharacter();
	}

	void OnConnectionUpdated(List<SlotComponent> connectedSlots)
	{
		// Every slot on this character's face that has a target prepares its ability. Once such a
		// slot is found in a group of at least MIN_GROUP_SIZE, the character is marked
		// combo-inclusive and the method returns. An empty or smaller group ends with
		// combo-inclusive cleared.
		if(connectedSlots.Count > 0)
		{
			foreach(var connected in connectedSlots)
			{
				if(connected.Face == _gridFace)
				{
					if(connected.HasTarget)
					{
						PrepareForAbility(connected.Tile.TileType.AbilityType, connected.Tile.TileType);
					}
					if(connectedSlots.Count >= GameplayConfig.MIN_GROUP_SIZE)
					{
						_healthComponent.SetComboInclusive(true);
						return;
					}
				}
			}
		}
		_healthComponent.SetComboInclusive(false);
	} 
	public void PrepareForAbility(AbilityType abilityType, TileType tileType)
	{
		// Weapon attacks pick the melee or ranged weapon, and SwitchingWeapon is entered only if
		// the animator reports a change. Specials set the special-type parameter.
		// ActionPreparation is entered last in every case.
		CharacterAnimator.SetTrigger(_triggerGotoRoot);
		if( abilityType == AbilityType.AttackMelee || abilityType == AbilityType.AttackRanged ) 
		{
			bool isWeaponSwitched = false;
			
			if( abilityType == AbilityType.AttackMelee )
			{
				isWeaponSwitched = _characterAnimator.SetWeaponType(true);
			}    
			else if( abilityType == AbilityType.AttackRanged )
			{
				isWeaponSwitched = _characterAnimator.SetWeaponType(false);
			}
			
			if( isWeaponSwitched ) 
				OnSwitchWeapon();
		}
		else if( abilityType == AbilityType.Special )
		{
			SetAnimParamsForSpecial(tileType);
		}
		OnActionPreparation(abilityType);
	}
	private void SetAnimParamsForSpecial(TileType tileType)
	{
		// The tile type id is cast to int and stored in a float animator parameter.
		CharacterAnimator.SetFloat(_paramSpecialType, (int) tileType.TypeId);
	}
	void OnConnectCancelled()
	{
		OnIdle();
	}
	
	public void SetActive(bool active)
	{
		if(_healthComponent != null)
		{
			_healthComponent.ShowActive(active);
		}
	}



	public void SetCharacterVisible(bool visible)
	{
		// The HUD sits under the UI root rather than the health object, so it has to be shown and
		// hidden on its own.
		_healthComponent.gameObject.SetActive(visible);
		_healthComponent.CharacterHUD.gameObject.SetActive(visible);
		_characterRenderer.SetRenderersEnabled(visible);
	}

	private void DispatchDefenceUpdate()
	{
		// Zero or negative defence fires the end-of-defence trigger on each call.
		if(_character.Defence <= 0)
			_characterAnimator.TriggerEndOfDefense();
	}


	/// <summary>
	/// Backing field for Cell. Assigning it directly skips the health component reparenting done in
	/// the setter.
	/// </summary>
	public BoardCell _cell;



	public BuffHandler BuffHandler 
	{
		get 
		{
			return _buffHandler;
		}
	}

	public BuffModifiers BuffModifiers 
	{
		get 
		{
			return _buffModifiers;
		}
	}

	public void PositionCellContent(Vector3 pos)
	{
		transform.position = pos;
	}
}
