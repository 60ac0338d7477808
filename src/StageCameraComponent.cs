using UnityEngine;

/// <summary>
/// The camera that films the fighters. Its animator plays the fight's shots (the intro, the switch
/// to and from the top view, the combo banner); each shot lasts the time set for it here.
/// </summary>
public class StageCameraComponent : MonoBehaviour
{
	private readonly int _triggerGameStartIntro = Animator.StringToHash("TriggerGameStartIntro");
	private readonly int _paramTopView = Animator.StringToHash("ParamTopView");
	private readonly int _triggerCombo = Animator.StringToHash("TriggerCombo");
	private readonly int _paramAllCharactersFlamed = Animator.StringToHash("ParamAllCharactersFlamed");
	private readonly int _paramAbilityType = Animator.StringToHash("ParamAbilityType");

	[SerializeField]
	private Animator _animator;

	[SerializeField]
	private float _gameStartIntroDuration = 2f;

	[SerializeField]
	private float _topViewTransitionDuration = 0.66f;

	[SerializeField]
	private float _comboDuration = 1.5f;

	[SerializeField]
	private GameObject _comboBanner;

	[SerializeField]
	private UILabel _comboLabel;

	[SerializeField]
	private UILabel _comboBonusLabel;

	public Camera StageCamera
	{
		get { return camera; }
	}

	/// <summary>
	/// Starts the fight's opening shot and returns how long it lasts.
	/// </summary>
	public float PlayGameStartIntro()
	{
		if (_animator != null)
		{
			_animator.SetTrigger(_triggerGameStartIntro);
		}
		return _gameStartIntroDuration;
	}

	/// <summary>
	/// Moves to or from the top view and returns how long the move lasts.
	/// </summary>
	public float PlayTopView(bool topView)
	{
		if (_animator != null)
		{
			_animator.SetBool(_paramTopView, topView);
		}
		return _topViewTransitionDuration;
	}

	/// <summary>
	/// Shows the combo banner with its text and bonus, in the look of the ability, and returns how
	/// long it stays.
	/// </summary>
	public float PlayCombo(string text, string bonusText, Lorrorio.SabersEdge.Data.AbilityType abilityType, bool allCharactersFlamed)
	{
		if (_comboBanner != null)
		{
			_comboBanner.SetActive(true);
		}
		if (_comboLabel != null)
		{
			_comboLabel.text = text;
		}
		if (_comboBonusLabel != null)
		{
			_comboBonusLabel.text = bonusText;
		}
		if (_animator != null)
		{
			_animator.SetInteger(_paramAbilityType, (int)abilityType);
			_animator.SetBool(_paramAllCharactersFlamed, allCharactersFlamed);
			_animator.SetTrigger(_triggerCombo);
		}
		return _comboDuration;
	}

	public void HideCombo()
	{
		if (_comboBanner != null)
		{
			_comboBanner.SetActive(false);
		}
	}
}
