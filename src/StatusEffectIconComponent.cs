/*
 * Turns a status icon each frame to face the same way as the stage camera. The icon is shown only
 * while the tactical view is top-down and is turned off by the outro view.
 */
using UnityEngine;

public class StatusEffectIconComponent : MonoBehaviour
{
    private Camera _stageCamera;
    public int index;

    private UISprite _sprite;
    private UILabel _label;

    public UISprite Sprite
    {
        get { return _sprite; }
    }

    public UILabel Label
    {
        get { return _label; }
    }

    private void Start()
    {
        ECameraEvents.TacticalViewEvent += Activate;
        ECameraEvents.OutroViewEvent += Deactivate;

        _sprite = GetComponent<UISprite>();
        _label = GetComponentInChildren<UILabel>();

        _stageCamera = GameObject.Find("StageCamera").camera;
        Hide();
    }

    private void OnDestroy()
    {
        ECameraEvents.TacticalViewEvent -= Activate;
        ECameraEvents.OutroViewEvent -= Deactivate;
    }

    private void Update()
    {
        transform.LookAt(transform.position + _stageCamera.transform.rotation * Vector3.forward,
                         _stageCamera.transform.rotation * Vector3.up);
    }

    /// <summary>
    /// Clears the sprite and text rather than disabling the object, so the icon stays active but
    /// shows nothing.
    /// </summary>
    public void Hide()
    {
        _sprite.spriteName = string.Empty;
        _label.text = string.Empty;
    }

    /// <summary>
    /// Any tactical view that is not top-down turns the icon off.
    /// </summary>
    private void Activate(bool topDown)
    {
        gameObject.SetActive(topDown);
    }

    private void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
