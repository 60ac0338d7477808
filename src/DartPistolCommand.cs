/*
 * Special action that hides the placeholder mesh at start. Its first prop-spawn event attaches a
 * dart pistol to weapon bone 1 and swaps the handler, so each later spawn event attaches a dart to
 * weapon bone 2.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

public class DartPistolCommand : BaseSpecialActionCommand
{
	public DartPistolCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		HidePlaceholdersMesh();
		
		_helper.SpawnPropHandler = SpawnPistol;
		
		base.OnCommandStart();
	}
	
	protected void SpawnPistol()
	{
		Transform newObj = LoadProp(Props.Dart_Pistols_prefab, _character.CharacterAnimator.WeaponBone1.transform);
		
		_props.Add(newObj);
		
		_helper.SpawnPropHandler	= SpawnDart;
	}
	
	protected void SpawnDart()
	{
		Transform newObj = LoadProp(Props.Dart_prefab, _character.CharacterAnimator.WeaponBone2.transform);
		
		_props.Add(newObj);
	}
}
