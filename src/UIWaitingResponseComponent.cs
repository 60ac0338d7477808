/*
 * Puts a screen into a waiting state. EnableWaiting(true) shows an instance of the waiting prefab,
 * hides the listed objects, disables the listed colliders and sprites, and registers with the back
 * button handler. EnableWaiting(false) reverses each of these steps.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWaitingResponseComponent : MonoBehaviour, IBackButtonListener
{
    [SerializeField]
    private GameObject _waitingResponsePrefab;

    private GameObject _waitingResponseGO;

    [SerializeField]
    private List<GameObject> _objectsToHide;

    [SerializeField]
    private List<Collider> _widgetsToDisable;

    [SerializeField]
    private List<UISprite> _spritesToDisable;

    void Awake()
    {
        // The waiting object is created once, parented here, and kept hidden until
        // EnableWaiting(true).
        _waitingResponseGO = Instantiate(_waitingResponsePrefab) as GameObject;
        _waitingResponseGO.ReParent(this.gameObject);
        _waitingResponseGO.SetActive(false);
    }

    public void EnableWaiting(bool enable)
    {
        if (enable)
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
        else
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

        if (_waitingResponseGO != null)
            _waitingResponseGO.SetActive(enable);

        foreach (GameObject go in _objectsToHide)
        {
            go.SetActive(!enable);
        }

        foreach(Collider widget in _widgetsToDisable)
        {
            widget.enabled = !enable;
        }

        foreach (UISprite sprite in _spritesToDisable)
        {
            sprite.enabled = !enable;
        }
    }

    /// <summary>
    /// The handler is empty, so a back press delivered here while waiting has no effect.
    /// </summary>
    public void OnBackButton()
    {
    }
}
