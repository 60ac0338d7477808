// Stand-in for Path-o-logical Games' PoolManager plug-in: spawn and despawn with re-use of despawned instances.
namespace PathologicalGames
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>A pool on its own GameObject (the group). Spawn copies the prefab with Object.Instantiate or
    /// re-uses a despawned copy, activates it and sends it "OnSpawned"; Despawn sends "OnDespawned",
    /// deactivates it and keeps it under the group for re-use. A prefab asked for by a name that no spawn
    /// has registered is a blank placeholder GameObject of that name, since the game's prefabs are not here.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;

        private readonly Dictionary<string, Transform> _prefabsByName = new Dictionary<string, Transform>();
        private readonly Dictionary<Transform, List<Transform>> _despawned = new Dictionary<Transform, List<Transform>>();
        private readonly Dictionary<Transform, int> _instanceCounts = new Dictionary<Transform, int>();
        private readonly Dictionary<Transform, Transform> _prefabOfInstance = new Dictionary<Transform, Transform>();
        private readonly List<Transform> _spawned = new List<Transform>();

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, null);
        }

        public Transform Spawn(Transform prefab, Transform parent)
        {
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": cannot spawn a null prefab.");
                return null;
            }
            if (!_prefabsByName.ContainsKey(prefab.name)) _prefabsByName[prefab.name] = prefab;
            return SpawnInstance(prefab, parent);
        }

        public Transform Spawn(string prefabName)
        {
            return Spawn(prefabName, null);
        }

        public Transform Spawn(string prefabName, Transform parent)
        {
            Transform prefab;
            if (!_prefabsByName.TryGetValue(prefabName, out prefab) || prefab == null)
            {
                prefab = GameObject.CreatePrefab(prefabName).transform;
                _prefabsByName[prefabName] = prefab;
            }
            return SpawnInstance(prefab, parent);
        }

        public void Despawn(Transform instance)
        {
            DespawnInstance(instance, null);
        }

        public void Despawn(Transform instance, Transform parent)
        {
            DespawnInstance(instance, parent);
        }

        public void Despawn(Transform instance, float seconds)
        {
            if (instance == null) return;
            if (seconds <= 0f || !isActiveAndEnabled)
            {
                DespawnInstance(instance, null);
                return;
            }
            StartCoroutine(DespawnAfter(instance, seconds));
        }

        public bool IsSpawned(Transform instance)
        {
            return instance != null && _spawned.Contains(instance);
        }

        public void DespawnAll()
        {
            foreach (var instance in _spawned.ToArray()) DespawnInstance(instance, null);
        }

        private Transform SpawnInstance(Transform prefab, Transform parent)
        {
            Transform instance = TakeDespawned(prefab);
            var target = parent != null ? parent : transform;
            if (instance == null)
            {
                var copy = (GameObject)Object.Instantiate(prefab.gameObject, target);
                instance = copy.transform;
                int count;
                _instanceCounts.TryGetValue(prefab, out count);
                _instanceCounts[prefab] = ++count;
                copy.name = prefab.name + count.ToString("000");
                _prefabOfInstance[instance] = prefab;
            }
            else
            {
                instance.SetParent(target, false);
                instance.localPosition = prefab.localPosition;
                instance.localRotation = prefab.localRotation;
                instance.localScale = prefab.localScale;
            }
            _spawned.Add(instance);
            instance.gameObject.SetActive(true);
            // SendMessage reaches only the instance's own components; PoolManager broadcasts
            // OnSpawned to its children as well.
            instance.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return instance;
        }

        private Transform TakeDespawned(Transform prefab)
        {
            List<Transform> list;
            if (!_despawned.TryGetValue(prefab, out list)) return null;
            list.RemoveAll(t => t == null);
            if (list.Count == 0) return null;
            var instance = list[0];
            list.RemoveAt(0);
            return instance;
        }

        private void DespawnInstance(Transform instance, Transform parent)
        {
            if (instance == null) return;
            Transform prefab;
            if (!_spawned.Remove(instance) || !_prefabOfInstance.TryGetValue(instance, out prefab))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + instance.name + " is not spawned by this pool; not despawned.");
                return;
            }
            instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            if (instance == null) return;
            instance.gameObject.SetActive(false);
            instance.SetParent(parent != null ? parent : transform, false);
            List<Transform> list;
            if (!_despawned.TryGetValue(prefab, out list))
            {
                list = new List<Transform>();
                _despawned[prefab] = list;
            }
            list.Add(instance);
        }

        private IEnumerator DespawnAfter(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance)) DespawnInstance(instance, null);
        }

        private void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }
    }
}
