using PathologicalGames;
using UnityEngine;

/// <summary>
/// Sits on the cannon prop: fires it, the firing animation playing while the bullet flies in an
/// arc to the target. The bullet goes back to its pool when it lands, or with the cannon when the
/// cannon is put away first.
/// </summary>
public class CannonComponent : MonoBehaviour
{
	[SerializeField]
	private Animation _fireAnimation;
	[SerializeField]
	private float _bulletSpeed = 25f;
	[SerializeField]
	private float _bulletHeight = 1.5f;

	private Transform _bullet;
	private Vector3 _target;
	private PropMove _bulletMove;

	public void PlayAnimAndMove(GameObject bullet, Vector3 target)
	{
		if (_fireAnimation != null)
		{
			_fireAnimation.Play();
		}

		// A new shot takes the place of one still in flight.
		DespawnBullet();

		_bullet = bullet.transform;
		_target = target;
		_bulletMove = new PropMove(bullet, _bullet.position, target, _bulletSpeed, PropMove.ETrajectoryType.DEFAULT, _bulletHeight);
		_bulletMove.Start();
	}

	private void Update()
	{
		if (_bulletMove == null)
		{
			return;
		}

		_bulletMove.Update();
		if (_bullet == null || _bullet.position == _target)
		{
			DespawnBullet();
		}
	}

	private void OnDespawned()
	{
		DespawnBullet();
	}

	private void DespawnBullet()
	{
		SpawnPool propPool = PoolManager.Pools[Pools.Prop];
		if (_bullet != null && propPool.IsSpawned(_bullet))
		{
			propPool.Despawn(_bullet);
		}

		_bullet = null;
		_bulletMove = null;
	}
}
