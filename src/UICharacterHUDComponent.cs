/*
 * Floating health, defence, speed and buff display for one character, repositioned every frame
 * over a world anchor. Init must run before anything else: it stores the character and anchor,
 * resets the bars, builds the health separators and looks up the cameras and the UI root height by
 * registered name. Callers push changes through OnHealthChange and UpdateSpeed, which tween bar
 * scales or progress with LeanTween over a time proportional to the change, and through
 * OnBuffChange, which respawns pooled buff icons. The panel stays hidden until Show, and after
 * that Update hides it whenever the anchor is behind the game UI camera.
 */
using PathologicalGames;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICharacterHUDComponent : MonoBehaviour
{
  [SerializeField]
  // Cache the sprite of the health bar
  private UISprite _healthBar;

  [SerializeField]
  // Cache the sprite of the defence bar
  private UISprite _defenseBar;

  [SerializeField]
  // Cache the sprite of the speed bar
  private UIProgressBar _speedProgress;

  [SerializeField]
  // Cache the sprite of the flag for faction
  private UISprite _flagIcon;

  [SerializeField]
  // Cache the panel of all the other icons
  private UIPanel _panel;

  [SerializeField]
  private float _perspectiveScale = 0.005f;

  [SerializeField]
  private float _distanceScale = 0.00075f;

  [SerializeField]
  private float _tacticalViewScaleFactor = 1.75f;

  [SerializeField]
  private float _progressBarSpeed = 2f;

  [SerializeField]
  public GameObject _speedFullFX;

  [SerializeField]
  private Transform _anchorsRoot;

  [SerializeField]
  private GameObject _separatorGO;

  [SerializeField]
  private GameObject _separatorRoot;

  /// <summary>
  /// Separator objects are reused across UpdateSeparators calls, and surplus ones are deactivated
  /// rather than destroyed.
  /// </summary>
  private List<GameObject> _separators = new List<GameObject>();

  private float _separatorHeight;

  private Vector3 _initialScale;

  private Camera _uiCamera;

  private Camera _gameUICamera;

  private int _uiRootHeight;

  [SerializeField]
  private CharacterTooltipable _characterTooltipable;

  private float _fromHealth;

  private float _toHealth;

  private float _fromDefense;

  private float _toDefense;

  private float _fromSpeed;

  private float _toSpeed;

  private CharacterComponent _characterComponent;

  private Transform _positionAnchor;

  /// <summary>
  /// Health bar width in widget units, used to turn a 0 to 1 fill into x offsets for the defence
  /// bar and the separators.
  /// </summary>
  private float _barWidth;

  private List<UIBuffIconComponent> _currentBuffs = new List<UIBuffIconComponent>();
  private Vector3 _defenseBarOriginalPosition;

  /// <summary>
  /// Set by Show; until then Update keeps the panel off even when the anchor is visible.
  /// </summary>
  private bool _enabledOnce;

  private bool _isFullHealth = true;

  private float tacticalScaleFactor = 1f;

  private void Awake()
  { 
    // Subscribed here and removed in OnDestroy, so the static event does not keep calling a
    // destroyed component.
    ECameraEvents.TacticalViewEvent += OnTacticalView;
    _speedFullFX.gameObject.SetActive(false);
    // Awake runs before Init, so _barWidth is ready when Init calls UpdateSeparators.
    _barWidth = _healthBar.width;
    _defenseBarOriginalPosition = _defenseBar.transform.localPosition;
    _separatorHeight = _separatorGO.transform.localPosition.y;
  }

  private void OnDestroy()
  {
    ECameraEvents.TacticalViewEvent -= OnTacticalView;
  }

  public void Init(CharacterComponent characterComponent, Transform positionAnchor)
  {
    _characterComponent = characterComponent;
    _positionAnchor = positionAnchor;
    // We make both bars all the way to the right until they are animated
    _healthBar.transform.localScale = new Vector3(1f, 1f, 1f);
    // Health starts full and defence empty until the first OnHealthChange.
    _defenseBar.transform.localScale = new Vector3(0f, 1f, 1f);
    _initialScale = base.transform.localScale;
    // We set the correct faction icon
    _flagIcon.spriteName = characterComponent.Character.Profile.Faction.SmallIconName;
    _panel.enabled = false;
    // Needs _characterComponent, which is assigned above.
    UpdateSeparators();
    _uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
    _gameUICamera = RegisterComponent.GetComponent<Camera>("GameUICamera");
    _uiRootHeight = RegisterComponent.GetComponent<UIRoot>("UI").manualHeight;
    _characterTooltipable.Init(characterComponent);
  }

  public void Show()
  {
    _panel.enabled = true;
    _enabledOnce = true;
    _characterTooltipable.Init(_characterComponent);
  }

  public void OnBuffChange(List<Buff> buffs)
  {
    int count = buffs.Count;
    // The anchor group is picked by buff count: three buffs use child Anchor3 with slots BuffIcon1
    // to BuffIcon3. If the count has no matching child, anchor is null and the loop cannot place
    // any icon.
    Transform anchor = _anchorsRoot.FindChild("Anchor" + count.ToString());
    foreach (UIBuffIconComponent item in _currentBuffs)
    {
      // All previous icons go back to the pool, so the whole set is rebuilt on every change.
      PoolManager.Pools[Pools.InGameUI].Despawn(item.transform);
    }
    _currentBuffs.Clear();
    for (int i = 0; i < count; i++)
    {
      Transform anchore = anchor.FindChild("BuffIcon" + (i + 1).ToString());
      UIBuffIconComponent buffIcon = PoolManager.Pools[Pools.InGameUI].Spawn("Prefab_StunInGame").GetComponent<UIBuffIconComponent>();
      buffIcon.Show(buffs[i].BuffInfo);
      buffIcon.transform.ReParent(anchore);
      _currentBuffs.Add(buffIcon);
    }
  }

  private void UpdateSeparators()
  {
    int separatorValue = DataManager.Instance.GameConfiguration.UIConfiguration.HealthSeparatorValue;
    // The bar's scale is the larger of health plus defence and max health. Example: separator
    // value 100, health 300, defence 200, max 400 gives total 500, ratio 0.2 and 5 marks at 0.2 to
    // 1.0 of the bar width. A separator value of 0 makes the integer division throw.
    int totalHealth = Mathf.Max(_characterComponent.Character.Health + _characterComponent.Character.Defence, _characterComponent.Character.MaxHealth);
    float separatorRatio = (float)separatorValue / (float)totalHealth;
    int separatorCount = totalHealth / separatorValue;
    for (int i = 0; i < separatorCount; i++)
    {
      GameObject separator;
      if (_separators.Count > i)
      {
        separator = _separators[i];
      }
      else
      {
        separator = (UnityEngine.Object.Instantiate(_separatorGO) as GameObject);
        separator.ReParent(_separatorRoot);
        _separators.Add(separator);
      }
      separator.SetActive(true);
      separator.transform.localPosition = new Vector3(separatorRatio * (float)(i + 1) * _barWidth, _separatorHeight, 0f);
    }
    // Hides separators left over from an earlier, larger count.
    for (int j = separatorCount; j < _separators.Count; j++)
    {
      _separators[j].SetActive(false);
    }
  }

  public void OnHealthChange()
  {
    // Stops every tween on this object, including a running speed tween, whose completion callback
    // then never runs.
    LeanTween.cancel(base.gameObject);
    // Starts from the scale currently shown, so an interrupted animation continues without a jump.
    _fromHealth = _healthBar.transform.localScale.x;
    _fromDefense = _defenseBar.transform.localScale.x;
    _toHealth = ((_characterComponent.Character.MaxHealth == 0) ? 0f : ((float)_characterComponent.Character.Health / (float)_characterComponent.Character.MaxHealth));
    // Defence is divided by MaxHealth, so both bars share one scale and can sit end to end.
    _toDefense = ((_characterComponent.Character.MaxDefence == 0) ? 0f : ((float)_characterComponent.Character.Defence / (float)_characterComponent.Character.MaxHealth));
    UpdateSeparators();
    float totalHealth = _characterComponent.Character.Health + _characterComponent.Character.Defence;
    // When health and defence overflow the bar, both are scaled down to fit. Example: max 100,
    // health 80, defence 40 gives 0.8 and 0.4; the total of 120 gives a ratio of about 0.833,
    // leaving about 0.667 and 0.333.
    if (totalHealth > (float)_characterComponent.Character.MaxHealth)
    {
      float ratio = (float)_characterComponent.Character.MaxHealth / totalHealth;
      _toHealth *= ratio;
      _toDefense *= ratio;
    }
    // Duration is the distance divided by _progressBarSpeed: with the default 2, a full bar takes
    // 0.5 s, and no change takes zero time.
    LeanTween.value(base.gameObject, UpdateHealthBar, _fromHealth, _toHealth, Mathf.Abs(_fromHealth - _toHealth) * (1f / _progressBarSpeed)).setEase(LeanTweenType.linear);
    LeanTween.value(base.gameObject, UpdateDefenseBar, _fromDefense, _toDefense, Mathf.Abs(_fromDefense - _toDefense) * (1f / _progressBarSpeed)).setEase(LeanTweenType.linear);
  }

  private void UpdateHealthBar(float v)
  {
    _healthBar.transform.localScale = new Vector3(v, 1f, 1f);
    // Keeps the defence bar starting at the health bar's right edge.
    _defenseBar.transform.localPosition = _defenseBarOriginalPosition + new Vector3(v, 0f, 0f) * _barWidth;
  }

  private void UpdateDefenseBar(float v)
  {
    _defenseBar.transform.localScale = new Vector3(v, 1f, 1f);
  }

  private void Update()
  {
    if(_uiCamera != null && _positionAnchor != null)
    {
      // A positive dot product means the anchor is in front of the camera; otherwise the HUD is
      // hidden.
      if(Vector3.Dot(_gameUICamera.transform.forward, _positionAnchor.position - _gameUICamera.transform.position) > 0 && _enabledOnce)
      {
        _panel.enabled = true;
        _anchorsRoot.gameObject.SetActive(true);
      }
      else
      {
        _panel.enabled = false;
        _anchorsRoot.gameObject.SetActive(false);
      }
      
      // Compute the ratio of the UI in pixles 
      float ratio = _uiCamera.aspect;
      // UI root width in virtual pixels, from the UI camera aspect and the fixed manual height.
      int width = (int)(ratio * _uiRootHeight);
      Vector3 pos = _gameUICamera.WorldToScreenPoint(_positionAnchor.position);
      pos = _uiCamera.ScreenToViewportPoint(pos);
      // Converts a 0 to 1 viewport point to coordinates centred on the screen. Example: aspect 1.5
      // and height 768 give width 1152, and viewport (0.75, 0.5) maps to (288, 0).
      pos = new Vector3(pos.x * width - width / 2f, pos.y * _uiRootHeight - _uiRootHeight / 2f, 0);

      transform.localPosition = pos;
    }
  }

  public void UpdateSpeed(bool animated)
  {
    UpdateSpeedFullEffect();
    int characterSpeedMax = DataManager.Instance.GameConfiguration.CharacterConfiguration.CharacterSpeedMax;
    _fromSpeed = _speedProgress.value;
    // Fraction of the configured maximum speed, computed in float.
    _toSpeed = (float)_characterComponent.Character.CurrentSpeed / (float)characterSpeedMax;
    if (animated)
    {
      // The full-speed effect is refreshed before the tween and again when it completes.
      LeanTween.value(base.gameObject, UpdateSpeedBar, _fromSpeed, _toSpeed, Mathf.Abs(_fromSpeed - _toSpeed) * (1f / _progressBarSpeed)).setEase(LeanTweenType.easeOutCirc).setOnComplete(OnUpdateSpeedCompleted);
    }
    else
    {
      _speedProgress.value = _toSpeed;
    }
  }

  private void OnUpdateSpeedCompleted()
  {
    UpdateSpeedFullEffect();
  }

  private void UpdateSpeedFullEffect()
  {
    GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
    CharacterComponent currentCharacter = gameplayManager.StageManager.PlayerManager.CurrentCharacter;
    if (currentCharacter != null && _speedFullFX != null)
    {
      // The effect shows only on the HUD of the character the player currently controls; with no
      // current character it is left as it is.
      _speedFullFX.gameObject.SetActive(_characterComponent.Character == currentCharacter.Character);
    }
  }

  private void UpdateSpeedBar(float v)
  {
    _speedProgress.value = v;
  }

  private void OnTacticalView(bool topDown)
  {
    tacticalScaleFactor = ((!topDown) ? 1f : _tacticalViewScaleFactor);
  }
}
