/*
 * Plays a flame effect over one cameo during combos by listening for ComboFXEvent messages. A
 * Started event for this cameo's own character turns the glow on, plays an animator state chosen
 * by ability type, and sends a flame sound a quarter second later. Any Stopped event turns every
 * listening flame off; the glow object is hidden one second after that, and turning on again
 * cancels that pending hide. The listener is registered in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

public class CameoFlameComponent : MonoBehaviour
{
    [SerializeField]
    private CameoComponent _cameoComponent;
    [SerializeField]
    private GameObject _ActiveGlow;
    [SerializeField]
    private Animator _frontAnimator;
    [SerializeField]
    private string _sfxName;

    /// <summary>
    /// The pending delayed glow hide, kept so that turning on again within that second can stop it.
    /// </summary>
    private Task _disableParticlesTask;
    
    /// <summary>
    /// Starts true so the SetActive(false) in Start passes the change check and runs the off path
    /// (Stop trigger and delayed glow hide) once at startup.
    /// </summary>
    private bool _active = true;

    #region Monobehaviour Functions
    void Awake()
    {
        Messenger.Default.Register<ComboFXEvent>(this, OnComboFXEvent);
    }

    void Start()
    {
        SetActive(false);
    }

    void OnDestroy()
    {
        Messenger.Default.Unregister<ComboFXEvent>(this, OnComboFXEvent);
    }

    #endregion

    #region Private Functions
    private void OnComboFXEvent(ComboFXEvent comboEvent)
    {
        switch (comboEvent.EventType)
        {
            case FXEventType.Started:
                // Only the flame whose cameo shows the event's character reacts; every other flame
                // ignores the Started event.
                if (_cameoComponent.CharComp.Character == comboEvent.Character)
                {
                    Task t = new Task(PlayFX(comboEvent.Color, comboEvent.AbilityType), true);
                }
                break;
            case FXEventType.Stopped:
                SetActive(false);
                break;
        }
    }

    private IEnumerator PlayFX(Color fxColor, Lorrorio.SabersEdge.Data.AbilityType abilityType)
    {
        SetActive(true);

        // A random normalized start time keeps flames that start in the same frame from playing in
        // step.
        float randomTime = Randomizer.NextFloat(1);
        switch (abilityType)
        {
            case Lorrorio.SabersEdge.Data.AbilityType.AttackMelee:
                _frontAnimator.Play("AttackMelee", 0, randomTime);
                break;
            case Lorrorio.SabersEdge.Data.AbilityType.AttackRanged:
                _frontAnimator.Play("AttackRanged", 0, randomTime);
                break;
            // Faction abilities use the "Defense" animator state.
            case Lorrorio.SabersEdge.Data.AbilityType.Faction:
                _frontAnimator.Play("Defense", 0, randomTime);
                break;
            case Lorrorio.SabersEdge.Data.AbilityType.Special:
                _frontAnimator.Play("Special", 0, randomTime);
                break;
        }

        yield return new WaitForSeconds(.25f);

        SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, "Combo_Flames");
        sfxEvent.SendSFXEvent();
    }

    private void SetActive(bool enable)
    {
        // Calls with the current value do nothing, so a second Stop trigger or a second hide task
        // is never queued.
        if (_active != enable)
        {
            _active = enable;
            if (_active)
            {
                _ActiveGlow.gameObject.SetActive(true);

                // Stops the hide queued by the last disable; otherwise the glow would switch off
                // up to a second after being turned back on.
                if (_disableParticlesTask != null)
                {
                    _disableParticlesTask.Stop();
                    _disableParticlesTask = null;
                }
            }
            else
            {
                _frontAnimator.SetTrigger("Stop");
                _disableParticlesTask = new Task(DisableParticles(), true);
            }
        }
    }

    private IEnumerator DisableParticles()
    {
        yield return new WaitForSeconds(1f);
        _ActiveGlow.gameObject.SetActive(false);
    }
    #endregion
}
