using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Last step of the victory popup: shows the items won (character shards, gear, xp packs), the
/// fight's and a new rank's together, each with its own reveal. Currency is shown by the earlier
/// steps.
/// </summary>
[Serializable]
public class UIEndGameVictoryUniqueRewardStep : UIEndGameVictoryStep
{
	/// <summary>
	/// Reward view prefab carrying a UIEndGameUniqueRewardComponent beside its UIRewardComponent.
	/// </summary>
	[SerializeField]
	private Transform _rewardPrefab;
	[SerializeField]
	private UIGrid _grid;

	private RewardItem _uniqueRewards;
	private List<UIEndGameUniqueRewardComponent> _rewardComponents = new List<UIEndGameUniqueRewardComponent>();
	private int _pendingRewards;

	public void InitUniqueRewardValues(RewardItem uniqueRewards)
	{
		_uniqueRewards = uniqueRewards;
	}

	public override void Execute()
	{
		Done = false;

		List<UIRewardComponent> rewardViews = RewardSpawner.SpawnRewardViews(_uniqueRewards, _rewardPrefab, RewardSpawner.Filter.AllExceptCurrency);
		foreach (UIRewardComponent rewardView in rewardViews)
		{
			rewardView.gameObject.ReParent(_grid.transform);
			rewardView.gameObject.SetActive(true);

			UIEndGameUniqueRewardComponent rewardComponent = rewardView.GetComponent<UIEndGameUniqueRewardComponent>();
			rewardComponent.Init(rewardView, this);
			_rewardComponents.Add(rewardComponent);
		}
		_grid.Reposition();

		_pendingRewards = _rewardComponents.Count;
		if (_pendingRewards == 0)
		{
			Done = true;
			return;
		}

		foreach (UIEndGameUniqueRewardComponent rewardComponent in _rewardComponents)
		{
			rewardComponent.StartAnim();
		}
	}

	public override void SkipToEnd()
	{
		foreach (UIEndGameUniqueRewardComponent rewardComponent in _rewardComponents)
		{
			rewardComponent.SkipToEnd();
		}

		Done = true;
	}

	/// <summary>
	/// A reward finished its reveal; the step is done once all have.
	/// </summary>
	public void RewardDone()
	{
		_pendingRewards--;
		if (_pendingRewards <= 0)
		{
			Done = true;
		}
	}
}
