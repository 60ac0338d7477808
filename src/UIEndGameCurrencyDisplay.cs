/*
 * Shows the currency rewards of a finished match and counts each amount up from zero, one after
 * another. Init spawns the views, places them on the anchor set that matches their count and
 * records each label's final number. PlayCurrencyAnim then plays the queued tweens in order, and
 * SkipToEnd jumps every remaining label to its final value. Clean despawns the views into the
 * InGameUI pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

[Serializable]
public class UIEndGameCurrencyDisplay : MonoBehaviour
{
	[SerializeField]
	private Transform _oneRewardAnchor;
	[SerializeField]
	private Transform _twoRewardAnchors;
	[SerializeField]
	private Transform _threeRewardAnchors;
	[SerializeField]
	private Transform _fourRewardAnchors;

	[SerializeField]
	private GameObject _rewardPrefab;
	
	/// <summary>
	/// Keeps its views across Init calls until Clean empties it, and its count picks the anchor
	/// set.
	/// </summary>
	private List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent>();
	/// <summary>
	/// Queue of tweens still to play; the head is removed as each one finishes.
	/// </summary>
	private List<TweenerInfos> _rewardTweeners = new List<TweenerInfos>();
	
	private struct TweenerInfos
	{
		public UILabelValueTweener Tweener;
		public int Target;
	}
	
	public	void Init(RewardItem reward, Currency bonusCurrency)
	{
		if (null == reward)
		{
			return;
		}

		List<UIRewardComponent> rewardComponents = RewardSpawner.SpawnRewardViews(reward.Reward, _rewardPrefab.transform, RewardSpawner.Filter.CurrencyOnly, bonusCurrency);
		
		foreach (UIRewardComponent rewardComponent in rewardComponents)
		{
			rewardComponent.gameObject.SetActive(false);
			_rewardComponents.Add(rewardComponent);
		}
		
		Transform anchors = null;
		// Only one to four views have an anchor set. With any other count the views stay hidden
		// and nothing is queued to animate.
		switch(_rewardComponents.Count)
		{
			case 1:
			anchors = _oneRewardAnchor;
			break;
			
			case 2:
			anchors = _twoRewardAnchors;
			break;
			
			case 3:
			anchors = _threeRewardAnchors;
			break;
			
			case 4:
			anchors = _fourRewardAnchors;
			break;
			
			default:
			break;
		}
		
		if(anchors != null)
		{
			for(int i =0; i<_rewardComponents.Count; i++)
			{
				var anchor = anchors.GetChild(i);
				_rewardComponents[i].gameObject.ReParent(anchor);
				_rewardComponents[i].gameObject.SetActive(true);
				
				var label = _rewardComponents[i].Label;
				var tweener = label.gameObject.AddComponent<UILabelValueTweener>();
				tweener.Init();
				
				// The label's text must parse as an integer. It is read before SetValue resets the
				// shown number to 0.
				_rewardTweeners.Add(new TweenerInfos(){Tweener = tweener, Target = int.Parse(label.text)});
				
				tweener.SetValue(0.0f);
			}
		}
	}
	
	public	void Clean()
	{
		if (PathologicalGames.PoolManager.Pools.ContainsKey(Pools.InGameUI))
		{
			var parent = PathologicalGames.PoolManager.Pools[Pools.InGameUI].transform;

			foreach (UIRewardComponent rewardComponent in _rewardComponents)
			{
				rewardComponent.transform.ReParent(parent);
				PathologicalGames.PoolManager.Pools[Pools.InGameUI].Despawn(rewardComponent.transform);
			}
		}
		_rewardComponents.Clear();
	}
	
	private Action	_onAnimCompleted = delegate{};
	
	public	void PlayCurrencyAnim(Action onAnimComplete)
	{
		_onAnimCompleted = onAnimComplete;
		
		if(_rewardTweeners.Count > 0)
		{
			DoPlayCurrencyAnim(_rewardTweeners[0]);
		}
		else
		{
			_onAnimCompleted();	
		}
	}
	
	private void DoPlayCurrencyAnim(TweenerInfos tweenerInfos)
	{
		SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, VictoryAudio.SFX_Currency);
		sfxEvent.SendSFXEvent();
		
		tweenerInfos.Tweener.UpdateValue(tweenerInfos.Target, string.Empty, TweenerAnimCompleted);
	}
	
	/// <summary>
	/// Stops the currency sound, drops the finished head and starts the next tween. After the last
	/// one, the PlayCurrencyAnim callback runs, so three rewards fire this three times and call
	/// back once.
	/// </summary>
	private void TweenerAnimCompleted()
	{
		MasterAudio.StopBus(VictoryAudio.BusCurrency);
		_rewardTweeners.RemoveAt(0);
		if(_rewardTweeners.Count > 0)
		{
			DoPlayCurrencyAnim(_rewardTweeners[0]);
		}
		else
		{
			_onAnimCompleted();	
		}
	}
	
	public	void SkipToEnd()
	{
		MasterAudio.StopBus(VictoryAudio.BusCurrency);
		foreach(TweenerInfos tweenerInfos in _rewardTweeners)
		{
			tweenerInfos.Tweener.SetValue(tweenerInfos.Target, string.Empty);
		}
	}
}
