// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine): the link to the GameObject,
// the component lookups, and the enabled flag with its OnEnable/OnDisable messages.
namespace UnityEngine
{
    using System;

    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken;
        internal bool _enableCalled;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject == null ? null : _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject == null ? null : _gameObject.name; }
            set { if (_gameObject != null) _gameObject.name = value; }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Collider2D collider2D
        {
            get { return GetComponent<Collider2D>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public bool CompareTag(string tag)
        {
            return _gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>();
        }

        internal virtual bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>The object became active in the hierarchy: Awake once, then OnEnable when enabled.</summary>
        internal void OnActivated()
        {
            if (_destroyed) return;
            if (!_awoken)
            {
                _awoken = true;
                Messages.Invoke(this, "Awake", null);
            }
            if (IsEnabled && !_enableCalled && _gameObject.activeInHierarchy)
            {
                _enableCalled = true;
                Messages.Invoke(this, "OnEnable", null);
            }
        }

        internal void OnDeactivated()
        {
            if (!_enableCalled) return;
            _enableCalled = false;
            // Disabling the component also stops its coroutines, since the enabled setter comes
            // here too, while Unity stops them only when the object is deactivated or the
            // component is destroyed.
            if (this is MonoBehaviour mb) mb.StopAllCoroutines();
            Messages.Invoke(this, "OnDisable", null);
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (_gameObject == null || !_gameObject.activeInHierarchy) return;
                if (value) OnActivated();
                else OnDeactivated();
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && _gameObject != null && _gameObject.activeInHierarchy; }
        }

        internal override bool IsEnabled
        {
            get { return _enabled; }
        }
    }
}
