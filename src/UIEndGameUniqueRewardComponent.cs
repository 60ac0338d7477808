/*
 * Plays the unique-reward reveal and tells its victory step when it is over. StartAnim triggers
 * the animator and reports RewardDone one frame later. SkipToEnd jumps the animation, stops that
 * wait and reports RewardDone itself. Init must supply the step before either is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

public class UIEndGameUniqueRewardComponent : MonoBehaviour
{
	[SerializeField]
	private UIRewardComponent _rewardComponent;
	[SerializeField]
	private Animator _animator;

	private Task _task;
	private UIRewardComponent _rewardView;
	private UIEndGameVictoryUniqueRewardStep _uniqueRewardStep;

	public void Init(UIRewardComponent rewardView, UIEndGameVictoryUniqueRewardStep uniqueRewardStep)
	{
		_rewardView = rewardView;
		_uniqueRewardStep = uniqueRewardStep;
	}

	public void StartAnim()
	{
		_animator.SetTrigger("Start");
		_task = new Task(Execute(), true);
	}

	public void SkipToEnd()
	{
		_animator.SetTrigger("Skip");

		if(_task != null)
			_task.Stop();
		
		_uniqueRewardStep.RewardDone();
	}

	public void PlayLevelUpSFX()
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_CharacterLevel);
		sfxEvent.SendSFXEvent();
	}
	
	private IEnumerator Execute()
	{
		yield return null;
		_uniqueRewardStep.RewardDone();
	}
}
