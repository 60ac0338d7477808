/*
 * Special-action command that registers SpawnBarrel as the helper's prop callback before the base
 * start, so the barrel appears when that animation event fires.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class BarrelCommand : BaseSpecialActionCommand
{
    public BarrelCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void OnCommandStart()
    {
        _helper.SpawnPropHandler = SpawnBarrel;
        base.OnCommandStart();
    }

	protected void SpawnBarrel()
	{
        BoardCell target = _targetCells[0];

        Transform barrel = PoolManager.Pools[Pools.Prop].Spawn(Props.Barrel_prefab);
        barrel.transform.position = _character.transform.position;
        // Turns the barrel to face from the character toward the first target cell; indexing
        // _targetCells[0] requires at least one target.
        barrel.transform.rotation = Quaternion.LookRotation(target.transform.position - _character.transform.position);

        _props.Add(barrel);
    }
}
