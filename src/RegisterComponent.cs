using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers its GameObject under Id, so that code anywhere can find it with GetGameObject or
/// GetComponent. Registration happens when Id is set and when the component wakes with an Id
/// (a scene or prefab copy), and ends when it is destroyed. An id holds one object: the one that
/// registered last wins, and a destroyed one no longer drops the entry of its successor.
/// Lookups of an id that nothing holds return null.
/// </summary>
public class RegisterComponent : MonoBehaviour
{
    private static readonly Dictionary<string, RegisterComponent> _registered = new Dictionary<string, RegisterComponent>();

    [SerializeField]
    private string _id;

    public string Id
    {
        get { return _id; }
        set
        {
            if (_id == value)
            {
                Register();
                return;
            }

            Unregister();
            _id = value;
            Register();
        }
    }

    public static GameObject GetGameObject(string id)
    {
        RegisterComponent registered = Find(id);
        return registered != null ? registered.gameObject : null;
    }

    public static T GetComponent<T>(string id)
    {
        GameObject go = GetGameObject(id);
        return go != null ? go.GetComponent<T>() : default(T);
    }

    private static RegisterComponent Find(string id)
    {
        RegisterComponent registered;
        if (string.IsNullOrEmpty(id) || !_registered.TryGetValue(id, out registered))
        {
            return null;
        }

        if (registered == null)
        {
            _registered.Remove(id);
            return null;
        }

        return registered;
    }

    private void Awake()
    {
        Register();
    }

    private void OnDestroy()
    {
        Unregister();
    }

    private void Register()
    {
        if (!string.IsNullOrEmpty(_id))
        {
            _registered[_id] = this;
        }
    }

    private void Unregister()
    {
        RegisterComponent registered;
        if (!string.IsNullOrEmpty(_id) && _registered.TryGetValue(_id, out registered) && ReferenceEquals(registered, this))
        {
            _registered.Remove(_id);
        }
    }
}
