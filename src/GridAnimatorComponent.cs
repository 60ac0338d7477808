/*
 * Drives the grid's intro cube animation through an Animator whose animation events call the
 * public methods here. Initialize must run first: it caches the Animator and leaves it disabled,
 * spawns a hidden smoke effect and the cube top under this object, points the face index at the
 * last face and subscribes to game over. The events play sounds, unlock faces from the last one
 * downward and open face 0. At the end they hide the panels and the top and notify the grid
 * component. On a victory the panels are shown again and locked.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class GridAnimatorComponent : MonoBehaviour
{

    private Animator _animator;
    private GridComponent _gridComponent;
    private int _indexCurrentFace;
    private GameObject _smokeEffect;

    private GameObject _top;

    public void Initialize(GridComponent gridComponent)
    {
        _gridComponent = gridComponent;

        _animator = GetComponent<Animator>();
        _animator.enabled = false;

        _smokeEffect = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.VFX, "Characters/VFX/Prefab_FX_IntroSmoke_01")) as GameObject;
        _smokeEffect.transform.parent = gameObject.transform;
        _smokeEffect.SetActive(false);

        _top = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/GridAnimatedElements/Prefab_Intro3DCubeTop")) as GameObject;
        _top.transform.parent = gameObject.transform;

        // Faces unlock from the highest index down; each UnlockCurrentPanel call moves this index
        // one step toward 0.
        _indexCurrentFace = _gridComponent.Faces.Length - 1;
        EStageEvents.GameOverEvent += OnGameOver;
    }


    private void OnDestroy()
    {
        EStageEvents.GameOverEvent -= OnGameOver;
    }

    /// <summary>
    /// Starting Animation Event
    /// </summary>
    public void EnableAnim(bool enable)
    {
        if (enable) {
            var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Start", null);
		    sfxEvent.SendSFXEvent();
        }
        _animator.enabled = enable;
        // The face count is sent as characterNumber on every call, including when the animator is
        // being disabled.
        _animator.SetInteger("characterNumber", _gridComponent.Faces.Length);
    }

    /// <summary> 
    /// Unlocking Animation Event
    /// </summary>
    public void UnlockEffect()
    {
        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Gem", null);
        sfxEvent.SendSFXEvent();

        // Reads the index without moving it, so for a given face this must fire before
        // UnlockCurrentPanel decrements it.
        _gridComponent.GridFaceFrames[_indexCurrentFace].ExplosionFX.SetActive(true);
    }
    public void RotateEffect()
    {
        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Rotate", null);
        sfxEvent.SendSFXEvent();
    }

    /// <summary>
    /// Unlocking Animation Event - 2
    /// </summary>
    public void UnlockCurrentPanel()
    {
        _gridComponent.GridFaceFrames[_indexCurrentFace].CubePanelAnimator.SetTrigger("Unlock");                
        _indexCurrentFace--;
    }

    /// <summary>
    /// Open Animation Event
    /// </summary>
    public void OpenCurrentPanel()
    {
        // Always opens face 0, however far unlocking has progressed.
        _gridComponent.GridFaceFrames[0].CubePanelAnimator.SetTrigger("Open");        
    }

    /// <summary>
    /// Open Animation Event - 2
    /// </summary>
    public void OpenEffect()
    {
        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_End", null);
        sfxEvent.SendSFXEvent();
        _smokeEffect.SetActive(true);
    }

    /// <summary>
    /// End of Animation Event
    /// </summary>
    public void EndOfIntroAnim()
    {
        // Disabling the animator stops it from driving the panels once they are hidden.
        _animator.enabled = false;
        foreach (GridFaceFrameComponent frame in _gridComponent.GridFaceFrames) {
            frame.CubePanelAnimator.gameObject.SetActive(false);
        }
        _gridComponent.OnIntroFinished();
        _top.SetActive(false);
    }

    private void OnGameOver(EncounterCompletedResult result) {
        // Only a victory relocks the panels. They are reactivated first because EndOfIntroAnim
        // deactivated them.
        if( result.Victory == GameResult.Victory ) {
            foreach( GridFaceFrameComponent frame in _gridComponent.GridFaceFrames ) {
                frame.CubePanelAnimator.gameObject.SetActive(true);
                frame.CubePanelAnimator.SetTrigger("Lock");
            }

            var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Intro_Start", null);
            sfxEvent.SendSFXEvent();
        }
    }
}
