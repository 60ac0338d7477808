/*
 * Special action whose prop-spawn event hides the placeholder mesh and attaches one knife prefab
 * to each of weapon bones 1 and 2, tracking both in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class ShockwaveCommand : BaseSpecialActionCommand
{

	public ShockwaveCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnSwords;
		
		base.OnCommandStart();
	}
	
	protected void SpawnSwords()
	{
		HidePlaceholdersMesh();
		
		Transform firstKnife = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		Transform secondKnife = LoadProp(Props.Knife_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		
		_props.Add(firstKnife);
		_props.Add(secondKnife);
	}
}
