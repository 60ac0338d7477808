/*
 * Special action whose prop-spawn event takes bellows from the Prop pool, places them at the
 * character's world position and rotation without parenting, and tracks them in _props.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;


public class ToxicGasCommand : BaseSpecialActionCommand
{
	public ToxicGasCommand(ConnectionInfo info, bool focusCommand):
		base(info, focusCommand)
	{
	}
	
	protected override void OnCommandStart()
	{
		_helper.SpawnPropHandler = SpawnBellows;
		
		base.OnCommandStart();
	}
	
	protected void SpawnBellows()
	{

		Transform newObj = PoolManager.Pools[Pools.Prop].Spawn(Props.Bellows_prefab);
		
		newObj.transform.position = _character.transform.position;
		newObj.transform.rotation = _character.transform.rotation;
		
		_props.Add(newObj);
	}
}
