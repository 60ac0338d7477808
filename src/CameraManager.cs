using System;
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Drives the fight's two cameras: the stage camera that films the fighters and the tactical
/// camera over the grid. While one of its shots plays, AnimationActive holds the commands back.
/// </summary>
public class CameraManager
{
	private const string kStageCameraName = "StageCamera";
	private const string kTacticalCameraName = "TacticalCamera";

	private StageCameraComponent _stageCamera;
	private TacticalCameraComponent _tacticalCamera;
	private StageManager _stageManager;
	private int _animationsPlaying;

	public StageManager StageManager
	{
		get { return _stageManager; }
		set { _stageManager = value; }
	}

	public StageCameraComponent StageCamera
	{
		get { return _stageCamera; }
	}

	public TacticalCameraComponent TacticalCamera
	{
		get { return _tacticalCamera; }
	}

	public bool AnimationActive
	{
		get { return _animationsPlaying > 0; }
	}

	/// <summary>
	/// Finds the scene's cameras: the objects carrying the camera components, else the objects
	/// named StageCamera and TacticalCamera, which then get them. A scene without them gets plain
	/// cameras of those names.
	/// </summary>
	public void RegisterStageCamera()
	{
		_stageCamera = FindCamera<StageCameraComponent>(kStageCameraName);
		_tacticalCamera = FindCamera<TacticalCameraComponent>(kTacticalCameraName);
	}

	private static T FindCamera<T>(string name) where T : Component
	{
		T camera = UnityEngine.Object.FindObjectOfType<T>();
		if (camera != null)
		{
			return camera;
		}

		GameObject cameraObject = GameObject.Find(name);
		if (cameraObject == null)
		{
			cameraObject = new GameObject(name);
			cameraObject.AddComponent<Camera>();
		}

		return cameraObject.AddComponent<T>();
	}

	/// <summary>
	/// The fight's opening shot; the intro stage finishes when it ends.
	/// </summary>
	public void PlayGameStartIntro()
	{
		float duration = _stageCamera != null ? _stageCamera.PlayGameStartIntro() : 0f;
		Play(duration, EStageEvents.FinishStageState);
	}

	public void SetTacticalCameraView(bool topDown)
	{
		float duration = _stageCamera != null ? _stageCamera.PlayTopView(topDown) : 0f;
		Play(duration, null);
	}

	/// <summary>
	/// The banner of a finished combo: the localized text and the bonus as a percentage.
	/// </summary>
	public void PlayComboUIAnim(string locId, AbilityType abilityType, bool allCharactersFlamed, float comboBonus)
	{
		if (_stageCamera == null)
		{
			return;
		}

		string text = Lorrorio.Localization.Localization.GetString(locId);
		string bonusText = string.Format("+{0}%", Mathf.RoundToInt(comboBonus * 100f));
		float duration = _stageCamera.PlayCombo(text, bonusText, abilityType, allCharactersFlamed);
		Play(duration, _stageCamera.HideCombo);
	}

	private void Play(float duration, Action onCompleted)
	{
		_animationsPlaying++;
		new Task(WaitForAnimation(duration, onCompleted));
	}

	private IEnumerator WaitForAnimation(float duration, Action onCompleted)
	{
		if (duration > 0f)
		{
			yield return new WaitForSeconds(duration);
		}
		else
		{
			yield return null;
		}

		_animationsPlaying--;
		if (onCompleted != null)
		{
			onCompleted();
		}
	}
}
