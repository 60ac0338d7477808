/*
 * Runs the defeat panel: it lays out one portrait per lost character and, if the player revives,
 * plays the revive animation and reports when it ends. Three flags track the state: _revived after
 * Revive, _doneReviving after the first timed second or a skip, and _done once the panel may
 * close. OnClicked and IsFinished let the caller step through it, and Rematch tells it whether a
 * revive happened.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System.Collections;

public class UIEndGameDefeatComponent : MonoBehaviour
{
	public delegate void ReviveSequenceEndedDelegate();
	public ReviveSequenceEndedDelegate OnReviceSequenceEnded;

	[SerializeField]
	private UILabel				_buttonLabel;
	[SerializeField]
	private Transform			_oneCameoAnchor;
	[SerializeField]
	private Transform			_twoCameoAnchors;
	[SerializeField]
	private Transform			_threeCameoAnchors;
	[SerializeField]
	private Transform			_fourCameoAnchors;
	[SerializeField]
	private UIFullScreenInputComponent _fullScreenInput;

	[SerializeField]
	private GameObject 			_cameoPrefab;

	private List<UIEndGameDefeatCameoComponent>		_CameoComponents = new List<UIEndGameDefeatCameoComponent>(); 
	private List<Character> _characters;

	private UIButton _reviveButton;
	private bool	_revived;
	private bool	_doneReviving;
	private bool	_done;
	private Task	_task;

	public void	SetDefeatInfos(List<Character> characters)
	{
		_characters = characters;

		Transform anchors = null;
		switch(_characters.Count)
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
		
		for(int i =0; i<_characters.Count; i++)
		{
			// Each anchor set has children named "1" up to the count, and the portraits are
			// instantiated from the prefab.
			Transform anchor = anchors.FindChild((i+1).ToString());	
			GameObject characterView = Instantiate(_cameoPrefab) as GameObject;
			characterView.transform.ReParent(anchor);
			
			UIEndGameDefeatCameoComponent characterComp = characterView.GetComponent<UIEndGameDefeatCameoComponent>();
			characterComp.Init(_characters[i]);
			_CameoComponents.Add(characterComp);
		}
	}

	private void SkipToEnd()
	{
		_task.Stop();
		
		foreach(UIEndGameDefeatCameoComponent characterComp in _CameoComponents)
		{
			characterComp.Skip();
		}
		
		_doneReviving = true;
		if(OnReviceSequenceEnded != null)
			OnReviceSequenceEnded();
	}

	public void OnReviveClick()
	{
		_reviveButton.enabled = false;
		Revive();
	}

	public void Revive()
	{
		_fullScreenInput.gameObject.SetActive(true);

		_revived = true;
		List<float> offsets;
		// Spreads animator offsets across 0 to 1 by count, so two portraits start at 0.25 and
		// 0.75; a single portrait uses 0.5.
		switch(_CameoComponents.Count)
		{
		case 2:
			offsets = new List<float>{0.25f, 0.75f};
			break;
			
		case 3:
			offsets = new List<float>{0.0f, 0.50f, 1.0f};
			break;
			
		case 4:
			offsets = new List<float>{0.0f, 0.333f, 0.666f, 1.0f};
			break;
			
		default:
			offsets = new List<float>{0.5f};
			break;
		}
		
		for(int i=0; i<_CameoComponents.Count; i++)
		{
			_CameoComponents[i].Revive(offsets[i]);
		}

		_task = new Task(ReviveTimer(), true);
	}

	/// <summary>
	/// After one second the panel counts as done; after one more second SkipToEnd ends the sequence
	/// and notifies the listener.
	/// </summary>
	private IEnumerator ReviveTimer()
	{
		yield return new WaitForSeconds(1.0f);
			_doneReviving = true;
			_done = true;
		yield return new WaitForSeconds(1.0f);

		SkipToEnd();
	}

	public void	OnClicked()
	{
		if(_revived && !_doneReviving)
		{
			SkipToEnd();
		}
		else
		{
			_done = true;
		}
	}

	public bool IsFinished()
	{
		// Without a revive the panel is finished at once; after a revive, it is finished only when
		// _done is set.
		return _done || !_revived;
	}

	public bool Rematch()
	{
		return _revived;
	}
}
