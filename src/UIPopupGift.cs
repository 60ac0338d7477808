/*
 * Gift popup that fills its labels from localization keys and instantiates a reward display under
 * an anchor showing one currency of the reward. Pressing its button plays a sound and raises
 * ButtonClicked.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using System;

public class UIPopupGift : MonoBehaviour
{
	[SerializeField]
	private UILabel
		_titleLabel;
	
	[SerializeField]
	private UILabel
		_messageLabel;
	
	[SerializeField]
	private UILabel
		_buttonLabel;

	[SerializeField]
	private Transform
		_rewardAnchor;

	[SerializeField]
	private UIWaitingResponseComponent
		_uiWaitingResponse;

	[SerializeField]
	private UIRewardComponent
		_rewardComponentPrefab;
	
	private UIRewardComponent
		_rewardComponent;

	public event Action ButtonClicked = ()=>{};
	public void Open(string titleLocKey, string messageLocKey, string centerButtonLocKey, Reward reward)
	{
		_titleLabel.text = Lorrorio.Localization.Localization.GetString(titleLocKey);
		_messageLabel.text = Lorrorio.Localization.Localization.GetString(messageLocKey);
		_buttonLabel.text = Lorrorio.Localization.Localization.GetString(centerButtonLocKey);

		// A new reward component is created on every Open call.
		_rewardComponent = Instantiate(_rewardComponentPrefab) as UIRewardComponent;
		_rewardComponent.transform.ReParent(_rewardAnchor);
		
		// Doubloons take precedence, and stones show only when there are no doubloons; with no
		// currency the reward component stays uninitialised.
		if(reward != null && reward.Currency != null) {
			if(reward.Currency.Doubloons > 0) {
				_rewardComponent.Init(CurrencyType.Doubloons, reward.Currency.Doubloons);
			}
			else if(reward.Currency.Stones > 0) {
				_rewardComponent.Init(CurrencyType.Stones, reward.Currency.Stones);
			}
		}
	}

	public void OnButtonClicked()
	{
		// ButtonClicked starts with an empty handler, so the sound plays on every click.
		if (ButtonClicked != null)
		{
			var sfx = new SFXEvent(SFXEventType.SFXNormalSound, AudioSFXConstants.SFX_Skill_Increase);
			sfx.SendSFXEvent();
			ButtonClicked();
		}
	}

	public void DisplayWaitingForResponse(bool display)
	{
		_uiWaitingResponse.EnableWaiting(display);
	}
}
