/*
 * Drives a region's overview visuals: its lock state through an Animator, the alpha of a list of
 * mesh renderers, and the unlock animation. Initialize caches the Animator and the lock flag,
 * which OnEnable reads, so a region enabled before Initialize applies no state.
 * StartUnlockAnimation clears the flag and fires the trigger, and OnUnlockAnimationEnded sends a
 * MvvmLight message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GalaSoft.MvvmLight.Messaging;

using Lorrorio.SabersEdge.Events;

public class UIRegionOverviewComponent : MonoBehaviour
{
    // PUBLIC

    // serialized
    // Graphics
    [SerializeField]
    List<MeshRenderer> _fadingRenderers;

    // PRIVATE

    // non-serialized
    Animator _animator;

    bool _isLocked;

    // METHODS

    // public
    public void Initialize (bool isLocked)
    {
        _animator = gameObject.GetComponent <Animator> ();
        _isLocked = isLocked;
    }

    // private
    void OnEnable ()
    {
        // Re-applies the stored lock state on every enable, so a re-enabled region shows the state
        // from its last Initialize or unlock.
        StartCoroutine (SetLocked (_isLocked));
    }

    // public
    public void SetOpacity (float opacity)
    {
        if (_fadingRenderers != null)
        {
            foreach (MeshRenderer renderer in _fadingRenderers)
            {
                // Reading renderer.material gives each renderer its own material instance. The
                // alpha change therefore stays on these renderers and does not spread to others
                // sharing the asset.
                Color color = renderer.material.color;
                color.a = opacity;
                renderer.material.color = color;
            }
        }
    }

    // private
    IEnumerator SetLocked (bool locked)
    {
        if (_animator != null)
        {
            // The bool is set first, then the Animator is switched off for one frame and back on.
            // This makes it start over and pick up the new isLocked value.
            _animator.SetBool ("isLocked", locked);
            _animator.enabled = false;
            yield return null;
            _animator.enabled = true;
        }
    }

    public void StartUnlockAnimation ()
    {
        // The flag is cleared before the trigger, so a later OnEnable restores the unlocked state
        // instead of relocking the region.
        _isLocked = false;

        if (_animator != null)
        {
            _animator.SetTrigger ("unlock");
        }
    }

    public void OnUnlockAnimationEnded ()
    {
        Messenger.Default.Send (new OnRegionUnlockedAnimEndedEvent ());
    }
}
