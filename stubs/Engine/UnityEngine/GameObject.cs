// Stand-in for UnityEngine.GameObject (Unity engine): components, activation with Awake/OnEnable/OnDisable,
// tags, layers and the lookups by name and tag over the live objects.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> _components = new List<Component>();
        internal bool _dontDestroyOnLoad;
        internal int _scene;
        internal bool _isPrefab;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        private GameObject(string name, bool register)
        {
            this.name = name;
            tag = "Untagged";
            _scene = SceneManagement.SceneManager.ActiveSceneHandle;
            var t = new Transform();
            t._gameObject = this;
            _components.Add(t);
            if (register) All.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)_components[0]; }
        }

        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted here, unlike Unity, which throws for a tag not defined in the
        /// project; CompareTag and FindGameObjectWithTag below likewise take any string without a
        /// check.
        /// </summary>
        public string tag { get; set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (_destroyed || _isPrefab) return false;
                var parent = transform.parent;
                return _activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
            if (!parentActive || _destroyed)
            {
                _activeSelf = value;
                return;
            }
            if (value)
            {
                _activeSelf = true;
                Activate();
            }
            else
            {
                Deactivate();
                _activeSelf = false;
            }
        }

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var c in _components.ToArray()) c.OnActivated();
            foreach (var child in transform._children.ToArray()) child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            if (!activeInHierarchy) return;
            foreach (var child in transform._children.ToArray()) child.gameObject.Deactivate();
            foreach (var c in _components.ToArray()) c.OnDeactivated();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = CreateComponent(componentType);
            if (activeInHierarchy) component.OnActivated();
            return component;
        }

        internal Component CreateComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return transform;
            var component = (Component)Activator.CreateInstance(componentType, true);
            Serialization.FillDefaults(component);
            component._gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in _components)
            {
                if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            return _components.Where(c => !c._destroyed).OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go._components.Where(c => !c._destroyed && type.IsInstanceOfType(c)));
            foreach (var child in go.transform._children) Collect(child.gameObject, type, includeInactive, found);
        }

        /// <summary>
        /// Checks every parent whether it is active or not, unlike Unity, whose form without
        /// includeInactive skips inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // Sends even when the object is inactive, unlike Unity, which sends no messages to
            // inactive objects.
            foreach (var c in _components.ToArray())
            {
                if (c is MonoBehaviour mb) received |= Messages.Invoke(mb, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                var root = All.FirstOrDefault(g => g.activeInHierarchy && g.transform.parent == null && g.name == parts[0]);
                var child = root == null ? null : root.transform.Find(parts[1]);
                return child != null && child.gameObject.activeInHierarchy ? child.gameObject : null;
            }
            return All.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return All.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        /// <summary>An object outside the scene (a prefab): no message runs on it, and the scene queries skip it.</summary>
        internal static GameObject CreatePrefab(string name)
        {
            var prefab = new GameObject(name, false);
            prefab._isPrefab = true;
            return prefab;
        }

        /// <summary>Copies a hierarchy without running any message; map receives original to copy.</summary>
        internal static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, true);
            copy._activeSelf = source._activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            var from = source.transform;
            var to = copy.transform;
            map[from] = to;
            to._localPosition = from._localPosition;
            to._localRotation = from._localRotation;
            to._localScale = from._localScale;
            foreach (var c in source._components)
            {
                if (c is Transform || c._destroyed) continue;
                var cc = copy.CreateComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)cc)._enabled = b._enabled;
                map[c] = cc;
            }
            foreach (var child in from._children)
            {
                var childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform._parent = to;
                to._children.Add(childCopy.transform);
            }
            return copy;
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }
}
