/*
 * A gear slot card that raises OnGearSlotSelected when clicked and can show a gear update.
 * SetGearAnimated sets the gear through the base card. It then either fires the Updated animation
 * at the animated depth or restores the scale captured in Awake at the idle depth.
 * PlayGearUpdatedFX spawns a pooled effect once, works out how long its particle systems run, and
 * plays it through a coroutine task that hides it afterwards.
 */
using Lorrorio.Core;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIGearSlotCardComponent : UIBaseGearCardComponent {

    //######################################## Other Members #######################################
    public event Action OnGearSlotSelected = delegate { };

    private Vector3 _startScale;

    //####################################### Private Attributes ###################################
    [SerializeField] private Animator _animator;
    [SerializeField] private Transform _gearUpdateFXPrefab;
    [SerializeField] private int _animatedDepth;
    [SerializeField] private int _idleDepth;
    [SerializeField] private GameObject _notifier;

    private GameObject _gearUpdatedFX;
    private List<ParticleSystem> _gearUpdatedPS;
    private float _gearUpdatedFXTime;
    private Task _toggleUpdatedFXTask;

    void Awake() {
        _startScale = transform.localScale;
    }

    public override void OnCardClicked() {
        OnGearSlotSelected();
    }

    public void SetNotifier(bool state) {
        if( _notifier != null ) {
            _notifier.SetActive(state);
        }
    }

    public bool SetGearAnimated( Gear gear, UIAtlas atlas, bool animated = false ) {
        SetNotifier(false);
        bool newItem = true;
        SetGear(gear, atlas);
        if( animated && newItem == true ) {            
            _animator.SetTrigger("Updated");
            Background.depth = _animatedDepth;
        } else {
            // Resets to the scale captured in Awake.
            transform.localScale = _startScale;
            Background.depth = _idleDepth;
        }
        return newItem;
    }

    public override void OnCardDespawned() {
        OnGearSlotSelected = delegate { };
        base.OnCardDespawned();
    }

    private void PlayGearUpdatedFX() {
        if( _gearUpdateFXPrefab == null ) {
            return;
        }

        if( _gearUpdatedFX == null ) {
            var fx = PoolManager.Pools[Pools.WorldUI].Spawn(_gearUpdateFXPrefab) as Transform;
            fx.ReParent(transform);
            _gearUpdatedFX = fx.gameObject;
            _gearUpdatedPS = new List<ParticleSystem>(_gearUpdatedFX.gameObject.GetComponentsInChildren<ParticleSystem>());
            _gearUpdatedPS.Add(_gearUpdatedFX.GetComponent<ParticleSystem>());

            foreach( var ps in _gearUpdatedPS ) {
                // The effect's length is the largest startDelay + duration among its systems; for
                // example, 0.2+1.0 and 0+1.5 give 1.5 s.
                float time = ps.startDelay + ps.duration;
                _gearUpdatedFXTime = time > _gearUpdatedFXTime ? time : _gearUpdatedFXTime;
            }
        }

        // A running task is stopped first so that an earlier coroutine cannot hide the effect
        // partway through a replay.
        if( _toggleUpdatedFXTask != null ) {
            _toggleUpdatedFXTask.Stop();
            _toggleUpdatedFXTask = null;
        }

        _toggleUpdatedFXTask = new Task(DelayToggleAddedFX(), true);
    }

    private IEnumerator DelayToggleAddedFX() {
        foreach( var ps in _gearUpdatedPS ) {
            // Clearing first makes a replay start its particles from nothing.
            ps.Clear();
        }

        _gearUpdatedFX.SetActive(true);

        foreach( var ps in _gearUpdatedPS ) {
            ps.Play();
        }

        yield return new WaitForSeconds(_gearUpdatedFXTime);
        
        _gearUpdatedFX.SetActive(false);        
    }
}
