using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands the device back button (Escape) to the listener added last, so the panel or popup opened
/// most recently closes first. Adding a listener already held moves it to the top. Listeners
/// destroyed without being removed are skipped. While disabled, the button does nothing. Reset
/// drops every listener, as a new scene comes in, but leaves Enable's setting alone.
/// </summary>
public class BackButtonHandlerComponent : IndestructibleSingletonBehaviour<BackButtonHandlerComponent>
{
    private readonly List<IBackButtonListener> _listeners = new List<IBackButtonListener>();
    private bool _isEnabled = true;

    public void AddListener(IBackButtonListener listener)
    {
        if (listener == null)
        {
            return;
        }

        _listeners.Remove(listener);
        _listeners.Add(listener);
    }

    public void RemoveListener(IBackButtonListener listener)
    {
        _listeners.Remove(listener);
    }

    public void Enable(bool enable)
    {
        _isEnabled = enable;
    }

    public void Reset()
    {
        _listeners.Clear();
    }

    private void Update()
    {
        if (_isEnabled && Input.GetKeyDown(KeyCode.Escape))
        {
            HandleBackButton();
        }
    }

    private void HandleBackButton()
    {
        while (_listeners.Count > 0)
        {
            IBackButtonListener listener = _listeners[_listeners.Count - 1];
            Object unityObject = listener as Object;
            if (!ReferenceEquals(unityObject, null) && unityObject == null)
            {
                _listeners.RemoveAt(_listeners.Count - 1);
                continue;
            }

            listener.OnBackButton();
            return;
        }
    }
}
