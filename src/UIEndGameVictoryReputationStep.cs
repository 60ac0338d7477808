using System;
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// First step of the victory popup: shows the rating, then fills the reputation bar from the
/// reputation held before the fight to the player's current one, ranking up on the way, and
/// last counts up the currency a new rank grants.
/// </summary>
[Serializable]
public class UIEndGameVictoryReputationStep : UIEndGameVictoryStep
{
	[SerializeField]
	private UIPrefightRatingComponent _rating;
	[SerializeField]
	private UISlider _reputationSlider;
	[SerializeField]
	private UILabel _reputationEarnedLabel;
	[SerializeField]
	private UILabel _rankLabel;
	[SerializeField]
	private UIEndGameCurrencyDisplay _rankRewardDisplay;
	[SerializeField]
	private float _sliderSpeed = 1.0f;
	[SerializeField]
	private LeanTweenType _sliderTweenType = LeanTweenType.easeInOutQuad;

	private RewardItem _rankRewardItem;
	private int _startReputation;
	private int _finalReputation;
	private int _finalRank;
	private int _displayedRank;
	private bool _rankUp;
	private Task _task;

	/// <summary>
	/// The player's progression already holds the fight's reputation, so the reputation before
	/// the fight is the current one minus what was earned, and the rank before it the highest
	/// rank whose threshold that reputation reaches.
	/// </summary>
	public void InitReputationValues(PlayerEncounterRewardsInfo.ReputationRewards reputationRewards, Player player, int rating)
	{
		_rankRewardItem = reputationRewards.NewRankRewardItem;

		_finalReputation = player.Progression.Reputation;
		_finalRank = player.Progression.Rank;
		_startReputation = Mathf.Max(0, _finalReputation - reputationRewards.Reputation);

		_displayedRank = _finalRank;
		while (_displayedRank > 1 && DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(_displayedRank) > _startReputation)
		{
			_displayedRank--;
		}

		_rating.UpdateRating(rating);
		_reputationEarnedLabel.text = "+" + reputationRewards.Reputation.ToString();
		_rankLabel.text = _displayedRank.ToString();
		_reputationSlider.value = GetRatio(_displayedRank, _startReputation);
	}

	public override void Execute()
	{
		Done = false;

		_rankRewardDisplay.Clean();
		_rankRewardDisplay.Init(_rankRewardItem, null);

		_task = new Task(Animate(), true);
	}

	/// <summary>
	/// Sets the bar and rank to the player's current values and the rank reward to its amounts.
	/// </summary>
	public override void SkipToEnd()
	{
		MasterAudio.StopBus(VictoryAudio.BusReputationXP);
		MasterAudio.StopBus(VictoryAudio.BusReputationLevel);

		if (_task != null)
		{
			_task.Stop();
		}
		LeanTween.cancel(_owner);

		_displayedRank = _finalRank;
		_rankLabel.text = _displayedRank.ToString();
		_reputationSlider.value = GetRatio(_finalRank, _finalReputation);

		_rankRewardDisplay.SkipToEnd();

		Done = true;
	}

	/// <summary>
	/// Share of the displayed rank's span that the reputation covers; the bar stays full from the
	/// rank below the last one upward, as on the reputation menu.
	/// </summary>
	private float GetRatio(int rank, int reputation)
	{
		if (rank + 1 >= DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank)
		{
			return 1f;
		}

		int rankSpan = DataManager.Instance.DesignConfiguration.GetRequiredReputationPointsForRank(rank + 1);
		if (rankSpan == 0)
		{
			return 0f;
		}

		int reputationInRank = reputation - DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(rank);
		return Mathf.Clamp01((float)reputationInRank / rankSpan);
	}

	/// <summary>
	/// The 0.5 s pause shows the old bar before it fills.
	/// </summary>
	private IEnumerator Animate()
	{
		float from = GetRatio(_displayedRank, _startReputation);
		_reputationSlider.value = from;
		yield return new WaitForSeconds(0.5f);

		FillBar(from);
	}

	/// <summary>
	/// Fills to the end of the bar while a rank is still to be gained, otherwise to the final
	/// ratio.
	/// </summary>
	private void FillBar(float from)
	{
		float to;
		if (_displayedRank < _finalRank)
		{
			to = 1f;
			_rankUp = true;
		}
		else
		{
			to = GetRatio(_finalRank, _finalReputation);
			_rankUp = false;
		}

		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_ReputationXP);
		sfxEvent.SendSFXEvent();

		float duration = Mathf.Max(0f, to - from) * _sliderSpeed;
		LeanTween.value(_owner, UpdateSlider, from, to, duration).setEase(_sliderTweenType).setOnComplete(OnBarFilled);
	}

	private void UpdateSlider(float value)
	{
		_reputationSlider.value = value;
	}

	private void OnBarFilled()
	{
		MasterAudio.StopBus(VictoryAudio.BusReputationXP);

		if (_rankUp)
		{
			_displayedRank++;
			_rankLabel.text = _displayedRank.ToString();

			SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_ReputationLevel);
			sfxEvent.SendSFXEvent();

			_task = new Task(NextRank(), true);
		}
		else
		{
			_rankRewardDisplay.PlayCurrencyAnim(OnRankRewardShown);
		}
	}

	/// <summary>
	/// Shows the full bar for 1 s, then refills it from 0 in the new rank.
	/// </summary>
	private IEnumerator NextRank()
	{
		yield return new WaitForSeconds(1f);
		MasterAudio.StopBus(VictoryAudio.BusReputationLevel);

		_reputationSlider.value = 0f;
		FillBar(0f);
	}

	private void OnRankRewardShown()
	{
		Done = true;
	}
}
