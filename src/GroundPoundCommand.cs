/*
 * Special action that hides the placeholder mesh at start and, on the prop-spawn event, attaches a
 * mace to weapon bone 1 and tracks it in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class GroundPoundCommand : BaseSpecialActionCommand
{
	public GroundPoundCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		HidePlaceholdersMesh();
		
		_helper.SpawnPropHandler = SpawnProp;
		
		base.OnCommandStart();
	}
	
	protected void SpawnProp()
	{
		Transform newObj = LoadProp(Props.Mace_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		
		_props.Add(newObj);
	}
}
