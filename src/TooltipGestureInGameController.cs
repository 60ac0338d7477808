/*
 * Links the tooltip recognizers on the cameras tagged Stage_Camera and UI_Camera. While a UI
 * tooltip is open, the stage recognizer is disabled, so stage objects cannot open a second tooltip
 * underneath it. The subscriptions made in Start are removed in OnDestroy.
 */
using UnityEngine;

public class TooltipGestureInGameController : MonoBehaviour
{
	private TooltipGestureRecognizerComponent _stageRecognizer;

	private TooltipGestureRecognizerComponent _uiRecognizer;

	private void Start()
	{
		GameObject stageCamera = GameObject.FindGameObjectWithTag("Stage_Camera");
		if (stageCamera != null)
		{
			_stageRecognizer = stageCamera.GetComponent<TooltipGestureRecognizerComponent>();
			if (_stageRecognizer != null)
			{
				_stageRecognizer.TooltipEvent += OnStageTooltip;
			}
		}
		GameObject uiCamera = GameObject.FindGameObjectWithTag("UI_Camera");
		if (uiCamera != null)
		{
			_uiRecognizer = uiCamera.GetComponent<TooltipGestureRecognizerComponent>();
			if (_uiRecognizer != null)
			{
				_uiRecognizer.TooltipEvent += OnUITooltip;
			}
		}
	}

	private void OnDestroy()
	{
		if (_stageRecognizer != null)
		{
			_stageRecognizer.TooltipEvent -= OnStageTooltip;
		}
		if (_uiRecognizer != null)
		{
			_uiRecognizer.TooltipEvent -= OnUITooltip;
		}
	}

	private void OnStageTooltip(bool opened)
	{
	}

	private void OnUITooltip(bool opened)
	{
		if (_stageRecognizer != null)
		{
			// When the UI tooltip closes (opened false), stage recognition is turned back on.
			_stageRecognizer.enabled = !opened;
		}
	}
}
