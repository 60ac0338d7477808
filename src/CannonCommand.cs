/*
 * Special-action command that sets the secondary-target power ratio to 0.5 and registers
 * SpawnCannon as the prop callback before the base start. The spawned cannon is kept in a field,
 * so SpawnBullet can parent a bullet to it and have the cannon component play its animation and
 * move the bullet toward the first target cell.
 */
using UnityEngine;
using PathologicalGames;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Events;

public class CannonCommand : BaseSpecialActionCommand
{
	private Transform _cannon;

    public CannonCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
    {
    }

    protected override void OnCommandStart()
    {
        _secondaryTargetsPowerRatio = 0.5f;
        _helper.SpawnPropHandler = SpawnCannon;

        base.OnCommandStart();
    }

	protected void SpawnCannon()
	{
        _cannon = PoolManager.Pools[Pools.Prop].Spawn(Props.Cannon_prefab);
        _cannon.transform.position = _character.transform.position;
        _cannon.transform.rotation = _character.transform.rotation;

        _props.Add(_cannon);
    }

    protected void SpawnBullet()
    {
        Transform bullet = PoolManager.Pools[Pools.Prop].Spawn(Props.Bullet_prefab);
        // SpawnBullet depends on SpawnCannon having run first, since it reads _cannon and its
        // CannonComponent.
        bullet.transform.parent = _cannon.transform;
        bullet.transform.position = _cannon.transform.position;
        bullet.transform.rotation = _cannon.transform.rotation;

        CannonComponent cannonComponent = _cannon.GetComponent<CannonComponent>();
        cannonComponent.PlayAnimAndMove(bullet.gameObject, _targetCells[0].transform.position);
    }
}
