/*
 * One pooled floating number for an action result. OnSpawned resets it and finds the camera
 * manager. Show fills the amount and the optional critical, faction, resist and trait labels,
 * picks colors, then starts tweens that fade the amount in and out while the text rises. Update
 * keeps it facing the stage camera and scales it with distance. IsFinished reports true once the
 * rise ends, which FloatingTextComponent uses to despawn it.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Skills;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using Lorrorio.AssetBundles;

public class HealthTextComponent : MonoBehaviour
{
	#region Public Enumes

	/// <summary>
	/// Selects the color set used in Show; fumbled actions ignore it.
	/// </summary>
	public enum TextType
	{
		Damage,
		Healing,
		Defense
	}

	#endregion

	#region Public Variables		

	/// <summary>
	/// Color sets per text type. The fumbled set overrides the type's colors whenever the action
	/// fumbled.
	/// </summary>
	[Header("Text Gradient Colors")]
	[SerializeField]
	private Color _damageTopGradient;
	[SerializeField]
	private Color _damageBottomGradient;
	[SerializeField]
	private Color _damageEffectColor;
	[SerializeField]
	private Color _healingTopGradient;
	[SerializeField]
	private Color _healingBottomGradient;
	[SerializeField]
	private Color _healingEffectColor;
	[SerializeField]
	private Color _defenseTopGradient;
	[SerializeField]
	private Color _defenseBottomGradient;
	[SerializeField]
	private Color _defenseEffectColor;
	[SerializeField]
	private Color _fumbledTopGradient;
	[SerializeField]
	private Color _fumbledBottomGradient;
	[SerializeField]
	private Color _fumbledEffectColor;

	[Header("Animation Parameters")]
	[SerializeField]
	private float _fadeInTime;
	[SerializeField]
	private LeanTweenType _fadeInTweenType;
	[SerializeField]
	private float _fadeOutTime;
	[SerializeField]
	private LeanTweenType _fadeOutTweenType;
	[SerializeField]
	private float _verticalMovement;
	[SerializeField]
	private LeanTweenType _verticalMovementTweenType;
	/// <summary>
	/// Read by FloatingTextComponent as the wait before the next queued text appears.
	/// </summary>
	[SerializeField]
	private float _delayBetweenTexts;

	[SerializeField]
	private float _scale;

	[SerializeField]
	private float _initialVerticalPosition;

	[Header("Labels and GameObjects")]
	[SerializeField]
	private UILabel _label;
	[SerializeField]
	private Transform _root;
	[SerializeField]
	private UILabel _criticalLabel;
	[SerializeField]
	private UILabel _factionLabel;
	[SerializeField]
	private UISprite _factionFlag;
	[SerializeField]
	private UILabel _resistedLabel;
	[SerializeField]
	private UILabel _traitDamagePlayerLabel;
	[SerializeField]
	private UILabel _traitDamageEnemyLabel;

	#endregion

	#region Variables

	private bool _finished;
	private Vector3 _forward = Vector3.forward;
	private Vector3 _up = Vector3.up;
	private CameraManager _cameraManager;
	private Vector3 _baseScale;

    #endregion

	#region Public Properties

	public float DelayBetweenText { get { return _delayBetweenTexts; } }

	#endregion

    #region Public Methods
	
	#endregion

    #region Private Methods
	
    /// <summary>
    /// Must run before Update, which reads the camera manager set here. The base scale keeps Z at
    /// 1, so only X and Y follow the distance scaling.
    /// </summary>
    public void OnSpawned()
    {
    	_label.alpha = 0.0f;
    	_finished = false;
    	_root.transform.localScale = new Vector3(_scale, _scale, 1);
    	_baseScale = _root.transform.localScale;
    	_cameraManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").CameraManager;
    }

    public void Show(ActionInfos info)
    {
        gameObject.layer = LayerMask.NameToLayer("ngui");
		
    	transform.localPosition = new Vector3(0.0f,_initialVerticalPosition,0.0f);

		// An amount of 25 reads +25 and -10 reads -10. Zero reads 0, but the label is hidden on
		// the next line.
		_label.text = (info.Amount > 0 ?  "+" : string.Empty) + info.Amount;

    	_label.gameObject.SetActive(info.Amount != 0);

		_criticalLabel.gameObject.SetActive(info.IsCritical || info.IsFumbled);
				
		_factionLabel.gameObject.SetActive (info.IsFactionIncreased || info.IsFactionDecreased || info.IsFactionParty);
		_factionFlag.gameObject.SetActive (info.IsFactionDecreased || info.IsFactionIncreased || info.IsFactionParty);
		
		_resistedLabel.gameObject.SetActive(info.IsResisted);

		_traitDamagePlayerLabel.gameObject.SetActive(!string.IsNullOrEmpty(info.TraitNamePlayer));
		_traitDamageEnemyLabel.gameObject.SetActive(!string.IsNullOrEmpty(info.TraitNameEnemy));

		// A critical action takes precedence over a fumbled one for the critical label's text, yet
		// the fumbled colors below still apply if both flags are set.
		if (info.IsCritical)
		{
			_criticalLabel.text = string.Format(Localization.GetString("UI_Damage_Critical"), DataManager.Instance.GameConfiguration.CommandConfiguration.CriticalHitModifier);
		}
		else if (info.IsFumbled)
		{
			_criticalLabel.text = string.Format(Localization.GetString("UI_Damage_Fumbled"), DataManager.Instance.GameConfiguration.CommandConfiguration.FumbleHitModifier);
		}

		// Faction text is filled whether or not the label is shown. Party damage wins over plain
		// faction damage.
		if (info.IsFactionParty)
		{
			_factionLabel.text =string.Format(Localization.GetString("UI_Damage_Party"),info.FactionPartyDamageModifier);
		}
		else
		{
			_factionLabel.text =string.Format(Localization.GetString("UI_Damage_Faction"),info.FactionDamageModifier);
		}

		// A missing faction gives the sprite name -.
		_factionFlag.spriteName = info.Faction == null ? "-" : info.Faction.SmallIconName;

		_resistedLabel.text = string.Format(Localization.GetString("UI_Damage_Resisted"), info.ResistedBuffName);

		_traitDamagePlayerLabel.text = string.Format(Localization.GetString("UI_Damage_Trait_Player"), info.TraitNamePlayer);
		_traitDamageEnemyLabel.text = string.Format(Localization.GetString("UI_Damage_Trait_Enemy"), info.TraitNameEnemy);

		if (info.IsFumbled)
		{
			_label.gradientTop = _fumbledTopGradient;
			_label.gradientBottom = _fumbledBottomGradient;
			_label.effectColor = _fumbledEffectColor;

			_criticalLabel.gradientTop = _fumbledTopGradient;
			_criticalLabel.gradientBottom = _fumbledBottomGradient;
			_criticalLabel.effectColor = _fumbledEffectColor;
		}
		else
		{
	    	switch (info.TextType)
	    	{
	    		case TextType.Damage:
	    			_label.gradientTop = _damageTopGradient;
	    			_label.gradientBottom = _damageBottomGradient;
	    			_label.effectColor = _damageEffectColor;

					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;
	    			break;
	    		case TextType.Healing:
	    			_label.gradientTop = _healingTopGradient;
	    			_label.gradientBottom = _healingBottomGradient;
	    			_label.effectColor = _healingEffectColor;

					// The critical label keeps the damage colors for every text type unless the
					// action fumbled.
					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;
	    			break;
	    		case TextType.Defense:
	    			_label.gradientTop = _defenseTopGradient;
	    			_label.gradientBottom = _defenseBottomGradient;
	    			_label.effectColor = _defenseEffectColor;
	    			
					_criticalLabel.gradientTop = _damageTopGradient;
					_criticalLabel.gradientBottom = _damageBottomGradient;
					_criticalLabel.effectColor = _damageEffectColor;
	    			break;
	    	}

		}

    	// The fade-in's completion starts the fade-out. Only the amount label's alpha is tweened.
    	LeanTween.value(gameObject, UpdateAlpha, 0, 1.0f, _fadeInTime)
    			.setEase(_fadeInTweenType)
    			.setOnComplete(OnFadeComplete);

		// The rise spans fade-in plus fade-out time, and its end sets the finished flag. With 0.2
		// and 0.5 seconds and a movement of 1, the text climbs one unit over 0.7 seconds.
		LeanTween.value(gameObject, UpdatePosition, transform.localPosition.y, transform.localPosition.y + _verticalMovement, _fadeInTime + _fadeOutTime)
    			.setEase(_verticalMovementTweenType)
    			.setOnComplete(OnComplete);

    }

    void Update()
    {
    	Camera stageCamera = _cameraManager.StageCamera.camera;
    	
		// Turns the text to match the camera's rotation rather than look at its position, so every
		// text faces the same way.
		transform.LookAt(transform.position + stageCamera.transform.rotation * _forward, stageCamera.transform.rotation * _up);
		
		float distance = Vector3.Distance(stageCamera.transform.position, transform.position);
		// Scaling by camera distance keeps the on-screen size roughly constant: a base of 0.01 at
		// a distance of 10 gives 0.1.
		_root.transform.localScale = _baseScale * distance;
    }
    
    private void UpdateAlpha(float a)
    {
    	_label.alpha = a;
    }
    
    private void UpdatePosition(float p)
    {
    	Vector3 position = transform.localPosition;
    	position.y = p;
    	transform.localPosition = position;
    }
    
    private void OnFadeComplete()
    {
    	LeanTween.value(gameObject, UpdateAlpha, 1.0f, 0.0f, _fadeOutTime)
    			.setEase(_fadeOutTweenType);
    }

    private void OnComplete()
    {
    	_finished = true;
    }
    
    /// <summary>
    /// False from each spawn until the vertical tween completes.
    /// </summary>
    public bool IsFinished()
    {
    	return _finished;
    }

	#endregion

}
