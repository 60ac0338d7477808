using UnityEngine;

/// <summary>
/// A singleton that outlives scene loads.
/// </summary>
public class IndestructibleSingletonBehaviour<T> : SingletonBehaviour<T> where T : MonoBehaviour
{
    protected override void OnSingletonAwake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
