/*
 * Manages one main character cameo plus pools of left and right side cameos, all made from one
 * prefab in Awake and kept inactive. SetCurrentCharacter fills the main cameo. SetSideCharacter
 * hides the side cameos, fills the first slot on the requested side, and slides the whole holder
 * along X with LeanTween, showing that cameo when the slide ends. HideAllSideCameos hides them and
 * slides back to the X recorded in Awake; both calls first cancel this object's tweens, so a newer
 * request replaces a running slide.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameoHolderComponent : MonoBehaviour
{
    [SerializeField]
    private Transform _anchor;
    [SerializeField]
    private List<Transform> _leftAnchors;
    [SerializeField]
    private List<Transform> _rightAnchors;
    [SerializeField]
    private CameoComponent _cameoComponentPrefab;
    [SerializeField]
    private float _moveDistance = 100;
    [SerializeField]
    private float _moveTime = .2f;
    [SerializeField]
    private LeanTweenType _moveEase = LeanTweenType.easeInOutExpo;

    private List<CameoComponent> _leftCameos = new List<CameoComponent>();
    private List<CameoComponent> _rightCameos = new List<CameoComponent>();
    private CameoComponent _cameo;
    /// <summary>
    /// Counts the side cameos taken on each side; a non-zero value means that side may have a
    /// visible cameo.
    /// </summary>
    private int _leftCameoIndex;
    private int _rightCameoIndex;

    private float _initialXPos;

    #region Monobehaviour functions

    private void Awake()
    {
        _cameo = InstanciateCameo(_anchor);

        foreach (Transform anchor in _leftAnchors)
        {
            _leftCameos.Add(InstanciateCameo(anchor));
        }

        foreach (Transform anchor in _rightAnchors)
        {
            _rightCameos.Add(InstanciateCameo(anchor));
        }
        // The home X for every slide, read only once here.
        _initialXPos = transform.localPosition.x;
    }

    #endregion

    #region Private functions

    private CameoComponent InstanciateCameo(Transform parent)
    {
        CameoComponent cameo = Instantiate(_cameoComponentPrefab) as CameoComponent;
        // Stays inactive until a caller fills and shows it.
        cameo.gameObject.SetActive(false);
        cameo.transform.ReParent(parent);

        return cameo;
    }

    #endregion

    #region Public functions

    public void SetCurrentCharacter(CharacterComponent character)
    {
        _cameo.SetCharacter(character, true);
        _cameo.gameObject.SetActive(true);
        _cameo.SetInCombo(false);
    }

    public void SetSideCharacter(CharacterComponent character, bool leftFace, bool inCombo)
    {
        // Cancelling also drops the earlier tween's completion callback, so a side cameo from a
        // previous request never appears late.
        LeanTween.cancel(this.gameObject);
        // This resets both indices to zero, so the slot picked below is always the first on its
        // side and at most one side cameo shows at a time.
        HideAllSideCameosInternal();
        _cameo.SetInCombo(inCombo);

        CameoComponent sideCameo = null;
        // If the side's list is empty, sideCameo stays null: no cameo shows and no slide starts.
        if (leftFace && _leftCameoIndex < _leftCameos.Count)
        {
            sideCameo = _leftCameos[_leftCameoIndex];
            ++_leftCameoIndex;
        }
        else if (!leftFace && _rightCameoIndex < _rightCameos.Count)
        {
            sideCameo = _rightCameos[_rightCameoIndex];
            ++_rightCameoIndex;
        }

        if (sideCameo != null)
        {
            sideCameo.SetCharacter(character, false);
            sideCameo.SetInCombo(inCombo);
            // A left cameo slides to the home X; a right one shifts by _moveDistance times the
            // index, which is 1 after the reset, e.g. 100 × 1 × -1 = -100 with the defaults.
            float xOffset = leftFace ? 0f : _moveDistance * _rightCameoIndex * -1f;
            LeanTween.moveLocalX(gameObject, _initialXPos + xOffset, _moveTime).setEase(_moveEase).setOnComplete(() =>
            {
                // The side cameo appears only when the slide finishes.
                sideCameo.gameObject.SetActive(true);
            });
        }
    }

    public void HideAllSideCameos()
    {
        LeanTween.cancel(this.gameObject);
        HideAllSideCameosInternal();
        LeanTween.moveLocalX(gameObject, _initialXPos, _moveTime).setEase(_moveEase);
    }

    private void HideAllSideCameosInternal()
    {
        // hiding cameo part
        if (_leftCameoIndex != 0)
        {
            // A zero index means no cameo on that side was shown since the last reset, so the loop
            // is skipped.
            foreach (CameoComponent cameo in _leftCameos)
            {
                cameo.gameObject.SetActive(false);
            }
            _leftCameoIndex = 0;
        }
        if (_rightCameoIndex != 0)
        {
            foreach (CameoComponent cameo in _rightCameos)
            {
                cameo.gameObject.SetActive(false);
            }
            _rightCameoIndex = 0;
        }
    }

    public void Hide()
    {
        // Deactivates the holder itself, which also hides the main cameo.
        gameObject.SetActive(false);
    }
    #endregion
}
