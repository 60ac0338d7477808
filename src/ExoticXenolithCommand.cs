/*
 * Exotic command aimed at the character that owns the object named 'Rig_Character_Flint'. Start
 * plays a sound and, if that character is found and has health above zero, spawns the exotic
 * effect; otherwise it completes at once. Completion spawns a sword prop under that character and
 * waits for its hide animation. That animation's callback applies the configured damage and only
 * then runs the base completion. If the character is missing or has no health left, base
 * completion runs directly.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;
using System;

public class ExoticXenolithCommand : BaseExoticCommand
{
	private Transform _sword;
	private GameObject _flint;
	private CharacterComponent _flintCharacterComponent;

	public ExoticXenolithCommand(CharacterComponent character) : base(character)
	{
	}

	protected override void OnCommandStart()
	{
		_flint = GameObject.Find("Rig_Character_Flint");

		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Special_Airstrike", null, 1.0f, 1.0f, 1.6f, null);
		sfxEvent.SendSFXEvent();

		if(_flint != null){
			// Assumes the found rig's parent carries a CharacterComponent.
			_flintCharacterComponent = _flint.transform.parent.gameObject.GetComponent<CharacterComponent>();
			if(_flintCharacterComponent.Character.Health > 0)
			{
				SpawnFX("Prefab_FX_Exotic_Xenolith", "Skill_Exotic_Xenolith_title", 0);
			}
			else
			{
				OnCommandCompleted();
			}
		}
		else
		{
			OnCommandCompleted();
		}
	}

	protected override void OnCommandCompleted()
	{

		if(_flintCharacterComponent != null && _flintCharacterComponent.Character.Health > 0)
		{
			_sword = PoolManager.Pools[Pools.Prop].Spawn(Props.Xenolith_prefab);
			_sword.parent = _flint.transform.parent.gameObject.transform;
			_sword.localPosition = Vector3.zero;
			_sword.localRotation = Quaternion.identity;
			_sword.gameObject.SetActive(true);
			XenolithHideAnimComponent xenolithHideAnimComponent = _sword.gameObject.GetComponentInChildren<XenolithHideAnimComponent>();
			// Base completion is deferred to OnAnimCompleted, so the turn only moves on after the
			// sword animation calls back.
			xenolithHideAnimComponent.CompletedAnimHandler = new Action(OnAnimCompleted);
		}
		else
		{
			//if target enemy is dead, cancel skill  and give turn back
			base.OnCommandCompleted();
		}
	}
	
	void OnAnimCompleted()
	{
		ActionInfos actionInfos = new ActionInfos
		{
			Amount = - DataManager.Instance.GameConfiguration.CommandConfiguration.ExoticXenolithDamage,
		};
		//apply damage on target
		_flintCharacterComponent.ApplyAttackDamage(actionInfos);
		base.OnCommandCompleted();
	}
	protected override void PopulateCustomTarget()
	{
	}
}
