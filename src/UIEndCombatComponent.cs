/*
 * Drives the end-of-combat screen. Awake hides both result panels, ShowVictory or ShowDefeat opens
 * one and turns off grid input, and map clicks go to the open panel until it reports finished. A
 * finished victory, or a defeat without a revive, raises EndGameClicked and hides the panel. A
 * finished defeat after a revive starts LoadRematch instead.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.SabersEdge.Store;

public class UIEndCombatComponent : MonoBehaviour
{
	public GameObject DefeatAnimPanel;
	public GameObject VictoryAnimPanel;
	public UILocalize MessageLabel;

	private UIEndGameVictoryComponent _victoryComponent;
	private UIEndGameDefeatComponent _defeatComponent;

	private bool _victory;
	
	private IStoreEventDispatcher _storeEventDispatcher;
	public IStoreEventDispatcher StoreEventDispatcher
	{
		get { return _storeEventDispatcher; }
		set { _storeEventDispatcher = value; }
	}

	void Awake()
	{
		_victoryComponent = VictoryAnimPanel.GetComponent<UIEndGameVictoryComponent>();
		_defeatComponent = DefeatAnimPanel.GetComponent<UIEndGameDefeatComponent>();

		DefeatAnimPanel.SetActive(false);
		VictoryAnimPanel.SetActive(false);
		// The defeat panel calls back here when its revive sequence ends, which finishes the
		// screen without a further click.
		_defeatComponent.OnReviceSequenceEnded = ReviveSequenceEnded;
	}

	/// <summary>
	/// Shows the win or loss message, the text of a localization key.
	/// </summary>
	public void ShowMessage(string key)
	{
		MessageLabel.key = key;
		MessageLabel.Localize();
		MessageLabel.gameObject.SetActive(true);
	}

	public void HideMessage()
	{
		MessageLabel.gameObject.SetActive(false);
	}

	public void ShowVictory()
	{
		VictoryAnimPanel.SetActive(true);
		RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
		_victory = true;
	}

	public void ShowDefeat()
	{
		DefeatAnimPanel.SetActive(true);
		RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
		_victory = false;
	}

	/// <summary>
	/// Calling OnClicked after the revive sequence has set _doneReviving marks the defeat panel
	/// done, so IsFinished and Rematch both return true and the rematch loads.
	/// </summary>
	public void ReviveSequenceEnded()
	{
		_defeatComponent.OnClicked();
		if(_defeatComponent.IsFinished())
		{
			if(_defeatComponent.Rematch())
			{
				new Lorrorio.Core.Task(LoadRematch(), true);
			}
			else
			{
				EHUDEvents.EndGameClicked();
				_defeatComponent.gameObject.SetActive(false);
			}
		}
	}

	public void OnReviveClick()
	{
		_defeatComponent.Revive();
	}
	
	public void OnMapClick()
	{
		if(_victory)
		{
			_victoryComponent.OnClicked();
			if(_victoryComponent.IsFinished())
			{
				EHUDEvents.EndGameClicked();
				_victoryComponent.gameObject.SetActive(false);
			}
		}
		else
		{
			_defeatComponent.OnClicked();
			if(_defeatComponent.IsFinished())
			{
				if(_defeatComponent.Rematch())
				{
					new Lorrorio.Core.Task(LoadRematch(), true);
				}
				else
				{
					EHUDEvents.EndGameClicked();
					_defeatComponent.gameObject.SetActive(false);
				}
			}
		}
	}

	public IEnumerator LoadRematch()
	{
		SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
		LoadingScreenManager.Instance.ShowLoadingScreen();
		// Two frames pass after the loading screen is shown, before the back button is re-enabled
		// and the encounter reloads.
		yield return null;
		yield return null;
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);
		TransitionManager.Instance.ReloadEncounter();
	}
}
