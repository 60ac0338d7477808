using UnityEngine;

/// <summary>
/// Keeps stage and UI tooltips from opening together: while a UI tooltip is open, the stage
/// camera's recognizer is disabled.
/// </summary>
public class TooltipGestureInGameController : MonoBehaviour
{
	private TooltipGestureRecognizerComponent _stageRecognizer;

	private TooltipGestureRecognizerComponent _uiRecognizer;

	private void Start()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag("Stage_Camera");
		if (gameObject != (UnityEngine.Object)null)
		{
			_stageRecognizer = gameObject.GetComponent<TooltipGestureRecognizerComponent>();
			if (_stageRecognizer != (UnityEngine.Object)null)
			{
				_stageRecognizer.TooltipEvent += OnStageTooltip;
			}
		}
		GameObject gameObject2 = GameObject.FindGameObjectWithTag("UI_Camera");
		if (gameObject2 != (UnityEngine.Object)null)
		{
			_uiRecognizer = gameObject2.GetComponent<TooltipGestureRecognizerComponent>();
			if (_uiRecognizer != (UnityEngine.Object)null)
			{
				_uiRecognizer.TooltipEvent += OnUITooltip;
			}
		}
	}

	/// <summary>
	/// Unsubscribes so the recognizers keep no delegate pointing at this destroyed controller.
	/// </summary>
	private void OnDestroy()
	{
		if (_stageRecognizer != (UnityEngine.Object)null)
		{
			_stageRecognizer.TooltipEvent -= OnStageTooltip;
		}
		if (_uiRecognizer != (UnityEngine.Object)null)
		{
			_uiRecognizer.TooltipEvent -= OnUITooltip;
		}
	}

	private void OnStageTooltip(bool opened)
	{
	}

	private void OnUITooltip(bool opened)
	{
		if (_stageRecognizer != (UnityEngine.Object)null)
		{
			_stageRecognizer.enabled = !opened;
		}
	}
}
