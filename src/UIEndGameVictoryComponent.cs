/*
 * Runs the victory popup as a chain of steps: reputation, then experience, then unique rewards if
 * there are any, then finished. SetVictoryInfos must be called before StartSequence, since it
 * feeds each step its data and collects the fight and rank rewards. Each click either skips the
 * current step to its end or, once the step reports Done, moves to the next one. Each move toggles
 * which roots are visible, resizes the popup background and executes the new step, while Update
 * ticks the active step every frame.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;

public class UIEndGameVictoryComponent : MonoBehaviour {
	/// <summary>
	/// The declaration order matches the order NextStep follows.
	/// </summary>
	private enum VictoryStepId {
		Reputation,
		Experience,
		UniqueRewards,
		Finished
	}

	[SerializeField]
	protected GameObject _ratingRoot;
	[SerializeField]
	protected GameObject _reputationRoot;
	[SerializeField]
	protected GameObject _rewardRoot;
	[SerializeField]
	protected GameObject _experienceRoot;
	[SerializeField]
	protected GameObject _uniqueRewardsRoot;

	[SerializeField]
	private UIEndGameVictoryReputationStep _reputationStep;
	[SerializeField]
	private UIEndGameVictoryExperienceStep _experienceStep;
	[SerializeField]
	private UIEndGameVictoryUniqueRewardStep _uniqueRewardStep;

	[Header("Popup Sizes")]
	[SerializeField]
	private UISprite _bgPopup;
	[SerializeField]
	private int _noRewardsHeight;
	[SerializeField]
	private int _twoRewardsHeight;
	[SerializeField]
	private int _fourRewardsHeight;

	private UIEndGameVictoryStep _currentStep;
	private VictoryStepId _currentStepId;

	private Reward _reputationReward;
	private Reward _fightReward;
	private RewardItem _uniqueRewards;

	/// <summary>
	/// Per-character entries passed through to the experience step.
	/// </summary>
	public class VictoryCharacterInfos {
		public Character Character;
		public int PreviousLevel;
		public int PreviousXpForNextLevel;
		public bool IsCrewMember;
	}

	// Use this for initialization
		void Awake ()
		{
			_reputationStep.Init(gameObject);
			_experienceStep.Init(gameObject);
			_uniqueRewardStep.Init(gameObject);
		}
	
	// Update is called once per frame
		void Update () {
			if(_currentStep != null) {
				_currentStep.Update();
			}
		}

	private void NextStep() {
		switch(_currentStepId) {
		case VictoryStepId.Reputation :
			// The reputation-shown event is sent as the reputation step is left.
			Messenger.Default.Send<ReputationRewardShownEvent>(new ReputationRewardShownEvent());
			_currentStepId = VictoryStepId.Experience;
			break;
		case VictoryStepId.Experience :
			// The count includes the rank reward added in SetVictoryInfos, so a new rank alone is
			// enough to show this step.
			if(_uniqueRewards.ItemCount > 0) {
				_currentStepId = VictoryStepId.UniqueRewards;
			} else {
				_currentStepId = VictoryStepId.Finished;
			}
			break;
		case VictoryStepId.UniqueRewards :
			_currentStepId = VictoryStepId.Finished;
			break;
		}
		// Once the id is Finished, ExecuteCurrentStep sets the current step to null and nothing
		// executes.
		ExecuteCurrentStep();
	}

	private void ExecuteCurrentStep() {
		UpdateActiveRoots();
		UpdatePopupHeight();

		switch(_currentStepId) {
		case VictoryStepId.Reputation :
			_currentStep = _reputationStep;
			break;
		case VictoryStepId.Experience :
			_currentStep = _experienceStep;
			break;
		case VictoryStepId.UniqueRewards :
			_currentStep = _uniqueRewardStep;
			break;
		default:
			_currentStep = null;
			break;
		}
		if(_currentStep != null) {
			_currentStep.Execute();
		}
	}

	private void UpdateActiveRoots() {
		_ratingRoot.SetActive(true);
		_reputationRoot.SetActive(_currentStepId == VictoryStepId.Reputation);
		// The reward root is always shown during experience, and during reputation only when a
		// rank reward exists.
		_rewardRoot.SetActive(_currentStepId == VictoryStepId.Reputation && _reputationReward != null || _currentStepId == VictoryStepId.Experience);
		_experienceRoot.SetActive(_currentStepId == VictoryStepId.Experience);
		_uniqueRewardsRoot.SetActive(_currentStepId == VictoryStepId.UniqueRewards);
	}
	
	private void UpdatePopupHeight() {
		int newHeight = _noRewardsHeight;
		if(_currentStepId == VictoryStepId.Reputation && _reputationReward != null) {
			// More than two reward entries choose the four-reward height, otherwise the two-reward
			// height; for example, Count 3 gives _fourRewardsHeight. Unique rewards and Finished
			// keep the no-rewards height.
			newHeight = _reputationReward.Count > 2 ? _fourRewardsHeight : _twoRewardsHeight;
		} else if (_currentStepId == VictoryStepId.Experience) {
			newHeight = _fightReward.Count > 2 ? _fourRewardsHeight : _twoRewardsHeight;
		}
		_bgPopup.height = newHeight;
	}

	public void SetVictoryInfos(Player player, List<VictoryCharacterInfos> charactersInfos, PlayerEncounterRewardsInfo rewards, int rating) {
		_reputationStep.InitReputationValues(rewards.ReputationReward, player, rating);
		_experienceStep.InitExperienceValues(charactersInfos, rewards.FightRewardItem, rewards.BonusCurrency);

		_fightReward = rewards.FightRewardItem.Reward;
		_uniqueRewards = rewards.FightRewardItem;
		// On a new rank, its reward item joins the unique rewards and supplies _reputationReward.
		// Otherwise _reputationReward is not set here.
		if(rewards.ReputationReward.NewRankRewardItem != null) {
            _uniqueRewards.Add(rewards.ReputationReward.NewRankRewardItem);
            _reputationReward = rewards.ReputationReward.NewRankRewardItem.Reward;
        }

        _uniqueRewardStep.InitUniqueRewardValues(_uniqueRewards);
	}

	public void StartSequence() {
		_currentStep = _reputationStep;
		_currentStepId = VictoryStepId.Reputation;

		ExecuteCurrentStep();
	}

	public bool IsFinished() {
		return (_currentStepId == VictoryStepId.Finished);
	}

	public void OnClicked() {
		// A click before the step is Done jumps it to its end; the next click advances.
		if(_currentStep.Done) {
			NextStep();
		} else {
			_currentStep.SkipToEnd();
		}
	}
}
