/*
 * Special action that, on the prop-spawn event, hides the placeholder mesh and attaches a flag to
 * weapon bone 1, tracking it in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class RallyCommand : BaseSpecialActionCommand
{
	public RallyCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnFlag;
		
		base.OnCommandStart();
	}
	
	protected void SpawnFlag()
	{
		HidePlaceholdersMesh();
		
		Transform newObj = LoadProp(Props.Flag_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		
		_props.Add(newObj);
	}
}
