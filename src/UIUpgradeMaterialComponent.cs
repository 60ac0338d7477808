/*
 * Material card that adds an Animator, a lazily spawned upgrade effect and two events to the
 * inventory item. StartTween and StartMaterialLanded simply raise MaterialStartTween and
 * MaterialLanded, which the material slot subscribes to so it can move and settle the card.
 */
using System;
using PathologicalGames;
using UnityEngine;

public class UIUpgradeMaterialComponent : UIInventoryListItemComponent
{
	public Transform UpgradeFXPrefab;
	public Transform FXAnchor;

	private Transform _upgradeFX;

	private Animator _animator;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public event Action MaterialStartTween = delegate { };
	public event Action MaterialLanded = delegate { };

	protected void OnDestroy()
	{
		MaterialStartTween = null;
		MaterialLanded = null;

		// Lets the base clear its selection listeners and cached sprite and label lists.
		base.OnDestroy();
	}

	public override void OnCardDespawned()
	{
		// Empty delegates replace the slot's handlers, so a reused card drops old subscribers and
		// can still raise the events without a null check.
		MaterialStartTween = delegate { };
		MaterialLanded = delegate { };

		base.OnCardDespawned();
	}

	public void SetAnimatorEnabled(bool enabled)
	{
		_animator.enabled = enabled;
	}

	public void ToggleUpgradeFX(bool enabled)
	{
		// The effect is spawned and anchored once, and later calls only show or hide it.
		if (_upgradeFX == null)
		{
			_upgradeFX = PoolManager.Pools[Pools.WorldUI].Spawn(UpgradeFXPrefab);
			_upgradeFX.ReParent(FXAnchor);
		}
		_upgradeFX.gameObject.SetActive(enabled);
	}

	public void StartTween()
	{
		MaterialStartTween();
	}

	public void StartMaterialLanded()
	{
		MaterialLanded();
	}
}
