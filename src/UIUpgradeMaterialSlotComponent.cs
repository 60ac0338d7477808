/*
 * One slot on the upgrade screen that holds at most one pooled material card. AddMaterial spawns
 * the card and subscribes to its tween and landed events. In an animated add, the card's
 * StartTween moves it to the slot centre and its landing reparents it, plays a puff effect and
 * raises OnMaterialSlotUpdated; an unanimated add raises that event at once. ClearMaterial plays
 * the same effect, returns the card to the pool and raises the event. Target slots also drive two
 * glow effects, and the slot opens a gear tooltip on gesture and raises OnMaterialSlotClicked on
 * allowed clicks.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class UIUpgradeMaterialSlotComponent : MonoBehaviour, ITooltipable {

    [SerializeField]
    private GameObject MaterialItemPrefab;

    [SerializeField]
    private Transform _materialUpdateFXPrefab;
    [SerializeField]
    private Transform _targetGlowPendingPrefab;
    [SerializeField]
    private Transform _targetGlowFusionPrefab;

    [SerializeField]
    private bool _isTarget = false;

    [SerializeField]
    private GameObject _fullGO;

    [SerializeField]
    private float MoveTime = 1.25f;

    [SerializeField]
    private LeanTweenType _moveTweenType = LeanTweenType.easeOutQuad;

    private UIUpgradeMaterialComponent _materialItem;

    private UIGearCardTooltipComponent _gearTooltip;

    private GameObject _materialUpdatedFX;
    private GameObject _targetGlowPendingFX;
    private GameObject _targetGlowFusionFX;

    /// <summary>
    /// Starts false, so an empty slot ignores clicks until AddMaterial or SetMaterialInputEnabled
    /// turns input on.
    /// </summary>
    private bool _inputEnabled = false;

    private Task _toggleAddedFXTask = null;
	private float _materialUpdatedFXTime = 0.0f;
	private List<ParticleSystem> _materialAddedPS = null;

	MaterialSlotUpdatedEvent _materialSlotUpdated = new MaterialSlotUpdatedEvent();
	MaterialSlotClickedEvent _materialSlotClicked = new MaterialSlotClickedEvent();

	bool ITooltipable.IsSticky { get { return false; } }

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
        // The tooltip needs both the registered tooltip and a card that has gear.
        if (_gearTooltip == null || _materialItem == null || _materialItem.Gear == null)
        {
            return;
        }

		if (tooltipInfo.Pressed)
		{
            _gearTooltip.Open(_materialItem.Gear.WeaponType, _materialItem.Gear.RarityLevel, tooltipInfo.Position);
		}
		else
		{
            _gearTooltip.Close();
		}
	}

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_gearTooltip != null)
        {
            TooltipHelper.SetScale(_gearTooltip.transform, tooltipInfo);
        }
    }

	public MaterialSlotUpdatedEvent OnMaterialSlotUpdated
	{
		get
		{
			return _materialSlotUpdated;
		}
	}

	public MaterialSlotClickedEvent OnMaterialSlotClicked
	{
		get
		{
			return _materialSlotClicked;
		}
	}

    public bool HasMaterial
    {
        get { return _materialItem != null; }
    }

    public UIUpgradeMaterialComponent MaterialItem
    {
        get { return _materialItem; }
    }

    private void Start()
    {
        // Assigns the Tooltipable layer index so tooltip raycasts reach the slot.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        // The tooltip is looked up by its registered name here, and until it is found OnClick
        // skips the open-tooltip check.
        _gearTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
    }

    private void OnDestroy()
    {
        _materialSlotUpdated.RemoveAllListeners();
        _materialSlotClicked.RemoveAllListeners();

	    if (_materialAddedPS != null)
	    {
            _materialAddedPS.Clear();
	    }

        if (_materialItem != null)
        {
            _materialItem.OnCardDespawned();
            // Despawns only if the WorldUI pool is still registered.
            if (PoolManager.Pools.ContainsKey(Pools.WorldUI))
            {
                PoolManager.Pools[Pools.WorldUI].Despawn(_materialItem.transform);
                _materialItem.transform.ReParent(PoolManager.Pools[Pools.WorldUI].transform);
            }
        }
    }

    /// <summary>
    /// Does nothing on an empty slot. Otherwise the effect plays first, and OnCardDespawned resets
    /// the card's events, which drops this slot's handlers before the card goes back to the pool.
    /// </summary>
    public void ClearMaterial()
    {
        if (_materialItem != null)
        {
            PlayMaterialUpdatedFX();

            if (_isTarget)
            {
                ToggleTargetGlowPendingFX(false);
                ToggleTargetGlowFusionFX(false);
            }

            _materialItem.OnCardDespawned();

            PoolManager.Pools[Pools.WorldUI].Despawn(_materialItem.transform);
            _materialItem.transform.ReParent(PoolManager.Pools[Pools.WorldUI].transform);
            _materialItem = null;

            _materialSlotUpdated.Invoke(this);
        }
    }

    /// <summary>
    /// Matches on weapon type and rarity, not on the same gear object, and returns false if either
    /// side lacks gear.
    /// </summary>
    public bool ItemsMatch(UIInventoryListItemComponent matchingItem)
    {
        if (matchingItem == null || matchingItem.Gear == null || _materialItem == null || _materialItem.Gear == null)
        {
            return false;
        }

        return matchingItem.Gear.WeaponType == _materialItem.Gear.WeaponType &&
                matchingItem.Gear.RarityLevel == _materialItem.Gear.RarityLevel;
    }

    public void AddMaterial(Gear gear, Character owner, UIAtlas atlas, Transform origin, bool animated = true)
    {
        _inputEnabled = true;

        Transform newMaterial = PoolManager.Pools[Pools.WorldUI].Spawn(MaterialItemPrefab.transform);
        if (origin != null)
        {
            newMaterial.transform.ReParent(origin);
        }
        else
        {
            newMaterial.transform.ReParent(transform);
        }
        // Unity's parent setter keeps world position, so a card started at origin stays where it
        // is as a child of the slot, and the later moveLocal to zero carries it from origin to the
        // slot centre.
        newMaterial.parent = transform;

        _materialItem = newMaterial.GetComponent<UIUpgradeMaterialComponent>();
        _materialItem.MaterialStartTween += OnMaterialStartTween;
        _materialItem.MaterialLanded += OnMaterialLanded;
        _materialItem.Init(gear, atlas);
        _materialItem.ToggleUpgradeFX(false);
        _materialItem.SetAnimatorEnabled(animated);
        _materialItem.gameObject.SetActive(true);
        _materialItem.ShowQuantity(false);

        SetFull(false);

        // Animated adds raise the update from OnMaterialLanded instead of here.
        if (!animated)
        {
            _materialSlotUpdated.Invoke(this);
        }

        SFXEvent slotAdd = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_MaterialAdded);
        slotAdd.SendSFXEvent();
    }

    /// <summary>
    /// Only target slots show the glow. It is spawned on first use and left alone when no prefab is
    /// set.
    /// </summary>
    public void ToggleTargetGlowPendingFX(bool enabled)
    {
        if (!_isTarget)
        {
            return;
        }

        if (_targetGlowPendingFX == null)
        {
            if (_targetGlowPendingPrefab == null)
            {
                return;
            }

            Transform newGlow = PoolManager.Pools[Pools.WorldUI].Spawn(_targetGlowPendingPrefab);
            newGlow.ReParent(transform);
            _targetGlowPendingFX = newGlow.gameObject;
        }

        _targetGlowPendingFX.SetActive(enabled);
    }

    public void ToggleTargetGlowFusionFX(bool enabled)
    {
        if (!_isTarget)
        {
            return;
        }

        if (_targetGlowFusionFX == null)
        {
            if (_targetGlowFusionPrefab == null)
            {
                return;
            }

            Transform newGlow = PoolManager.Pools[Pools.WorldUI].Spawn(_targetGlowFusionPrefab);
            newGlow.ReParent(transform);
            _targetGlowFusionFX = newGlow.gameObject;
        }

        _targetGlowFusionFX.SetActive(enabled);
    }

    private void OnMaterialStartTween()
    {
		// Moves the card to the slot's local origin over MoveTime seconds, 1.25 by default.
		LeanTween.moveLocal(_materialItem.gameObject, Vector3.zero, MoveTime).setEase(_moveTweenType);
    }

    private void OnMaterialLanded()
    {
		_materialItem.transform.ReParent(transform);

		PlayMaterialUpdatedFX();

		_materialSlotUpdated.Invoke(this);
    }

	/// <summary>
	/// The first call spawns the effect, collects its particle systems and stores the longest
	/// startDelay plus duration. Example: systems with 0.2+1.0 and 0+1.5 give 1.5 seconds. Later
	/// calls reuse that time.
	/// </summary>
	private void PlayMaterialUpdatedFX()
	{
		if (_materialUpdateFXPrefab == null)
		{
			return;
		}

		if (_materialUpdatedFX == null)
		{
			Transform newFX = PoolManager.Pools[Pools.WorldUI].Spawn(_materialUpdateFXPrefab);
			newFX.ReParent(transform);
			_materialUpdatedFX = newFX.gameObject;

		    _materialAddedPS = new List<ParticleSystem>(_materialUpdatedFX.gameObject.GetComponentsInChildren<ParticleSystem>());
            _materialAddedPS.Add(_materialUpdatedFX.GetComponent<ParticleSystem>());

		    foreach (ParticleSystem particle in _materialAddedPS)
		    {
		        float duration = particle.startDelay + particle.duration;
                _materialUpdatedFXTime = (duration > _materialUpdatedFXTime) ? duration : _materialUpdatedFXTime;
		    }
		}

	    // Stopping the previous run keeps its pending hide from turning off a newly restarted
	    // effect part way through.
	    if (_toggleAddedFXTask != null)
	    {
	        _toggleAddedFXTask.Stop();
            _toggleAddedFXTask = null;
	    }

        _toggleAddedFXTask = new Task(DelayToggleAddedFX());
	}

	private IEnumerator DelayToggleAddedFX()
	{
        SFXEvent sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke);
        sfxEvent.SendSFXEvent();

	    // Particles are cleared before the object is activated and played, so each puff starts
	    // fresh.
	    foreach (ParticleSystem particle in _materialAddedPS)
	    {
            particle.Clear();
	    }

	    _materialUpdatedFX.SetActive(true);

        foreach (ParticleSystem particle in _materialAddedPS)
        {
            particle.Play();
        }

	    // Waits for the longest particle run, then hides the effect until the next play.
	    yield return new WaitForSeconds(_materialUpdatedFXTime);

	    _materialUpdatedFX.SetActive(false);
	}

    public void SetFull(bool full)
    {
        if (_fullGO != null)
        {
            _fullGO.SetActive(full);
        }
    }

    public void OnClick()
    {
        if (_inputEnabled)
        {
            // Clicks are ignored while the gear tooltip is open.
            if (_gearTooltip == null || !_gearTooltip.IsOpen)
            {
                _materialSlotClicked.Invoke(this);
            }
        }
    }

    public void SetMaterialInputEnabled(bool enabled)
    {
        _inputEnabled = enabled;
    }
}
