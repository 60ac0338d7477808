/*
 * Special action whose prop-spawn event hides the placeholder mesh, then attaches a grenade prefab
 * to weapon bone 1 and records it in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class ZapGrenadeCommand : BaseSpecialActionCommand
{
	public ZapGrenadeCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnGrenade;
		
		base.OnCommandStart();
	}
	
	protected void SpawnGrenade()
	{
		HidePlaceholdersMesh();
		
		Transform newObj = LoadProp(Props.Grenade_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		
		_props.Add(newObj);
	}
}
