using UnityEngine;

/// <summary>
/// One instance of T: Instance finds the live one, or makes a GameObject named after T that holds it. A second
/// instance that wakes while one lives destroys itself.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }

            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this as T;
        OnSingletonAwake();
    }

    /// <summary>
    /// Runs once, when the instance that is kept wakes.
    /// </summary>
    protected virtual void OnSingletonAwake()
    {
    }
}
