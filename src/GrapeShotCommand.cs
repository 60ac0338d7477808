/*
 * Special action whose prop-spawn event takes a grape-shot cannon from the Prop pool and places
 * it, unparented, at the character's world position and rotation, tracking it in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class GrapeShotCommand : BaseSpecialActionCommand
{
	
	private Transform _cannon;
	
	public GrapeShotCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnCannon;
		
		base.OnCommandStart();
	}
	
	protected void SpawnCannon()
	{

		Transform newObj = PoolManager.Pools[Pools.Prop].Spawn(Props.Grape_Shot_prefab);
		
		newObj.transform.position = _character.transform.position;
		newObj.transform.rotation = _character.transform.rotation;

		_cannon	= newObj;
		
		_props.Add(newObj);
	}
}
