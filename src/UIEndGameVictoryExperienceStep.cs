using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Second step of the victory popup: one cameo per character of the fight fills its experience
/// bar, levelling up on the way, while the fight's currency reward counts up. The step is done
/// once every crew cameo and the currency have finished.
/// </summary>
[Serializable]
public class UIEndGameVictoryExperienceStep : UIEndGameVictoryStep
{
	[SerializeField]
	private Transform _oneCameoAnchor;
	[SerializeField]
	private Transform _twoCameoAnchors;
	[SerializeField]
	private Transform _threeCameoAnchors;
	[SerializeField]
	private Transform _fourCameoAnchors;
	[SerializeField]
	private GameObject _cameoPrefab;
	[SerializeField]
	private UIEndGameCurrencyDisplay _currencyDisplay;

	private List<UIEndGameVictoryCameoComponent> _cameoComponents = new List<UIEndGameVictoryCameoComponent>();
	private RewardItem _fightReward;
	private Currency _bonusCurrency;
	private int _crewCount;
	private int _pendingCameos;
	private int _levelUpsInProgress;
	private bool _currencyDone;

	/// <summary>
	/// Places a cameo for each character, 1 to 4; each anchor set needs children named "1"
	/// through "N". Other counts show no cameo.
	/// </summary>
	public void InitExperienceValues(List<UIEndGameVictoryComponent.VictoryCharacterInfos> charactersInfos, RewardItem fightReward, Currency bonusCurrency)
	{
		_fightReward = fightReward;
		_bonusCurrency = bonusCurrency;

		Transform anchors = null;
		switch (charactersInfos.Count)
		{
		case 1:
			anchors = _oneCameoAnchor;
			break;

		case 2:
			anchors = _twoCameoAnchors;
			break;

		case 3:
			anchors = _threeCameoAnchors;
			break;

		case 4:
			anchors = _fourCameoAnchors;
			break;
		}

		if (anchors == null)
		{
			return;
		}

		for (int i = 0; i < charactersInfos.Count; i++)
		{
			Transform anchor = anchors.FindChild((i + 1).ToString());
			GameObject cameoView = UnityEngine.Object.Instantiate(_cameoPrefab) as GameObject;
			cameoView.transform.ReParent(anchor);

			UIEndGameVictoryCameoComponent cameo = cameoView.GetComponent<UIEndGameVictoryCameoComponent>();
			cameo.Init(charactersInfos[i], this);
			_cameoComponents.Add(cameo);

			// Only crew members animate, so only they report back.
			if (charactersInfos[i].IsCrewMember)
			{
				_crewCount++;
			}
		}
	}

	public override void Execute()
	{
		Done = false;
		_pendingCameos = _crewCount;
		_levelUpsInProgress = 0;
		_currencyDone = false;

		_currencyDisplay.Clean();
		_currencyDisplay.Init(_fightReward, _bonusCurrency);

		foreach (UIEndGameVictoryCameoComponent cameo in _cameoComponents)
		{
			cameo.StartAnim();
		}

		_currencyDisplay.PlayCurrencyAnim(OnCurrencyAnimCompleted);
		CheckDone();
	}

	public override void SkipToEnd()
	{
		foreach (UIEndGameVictoryCameoComponent cameo in _cameoComponents)
		{
			cameo.SkipToEnd();
		}
		_currencyDisplay.SkipToEnd();

		Done = true;
	}

	/// <summary>
	/// A cameo's bar reached its final value.
	/// </summary>
	public void CameoDone()
	{
		_pendingCameos--;
		CheckDone();
	}

	/// <summary>
	/// A cameo's bar is full and its character has a level left to gain.
	/// </summary>
	public void CameoLevelUp(UIEndGameVictoryCameoComponent cameo)
	{
		_levelUpsInProgress++;
		cameo.LevelUp();
	}

	public void CameoLevelUpDone()
	{
		_levelUpsInProgress--;
		CheckDone();
	}

	private void OnCurrencyAnimCompleted()
	{
		_currencyDone = true;
		CheckDone();
	}

	private void CheckDone()
	{
		if (_currencyDone && _pendingCameos <= 0 && _levelUpsInProgress <= 0)
		{
			Done = true;
		}
	}
}
