// Stand-in for Unity's Animator, Animation and ParticleSystem (Unity engine): nothing is animated or emitted;
// they hold the parameters, states and flags that the scripts set.
namespace UnityEngine
{
    using System.Collections.Generic;

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();

        public static int StringToHash(string name)
        {
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name) hash = (hash ^ c) * 16777619;
                return hash;
            }
        }

        /// <summary>The state last asked for by Play or CrossFade, by hash.</summary>
        public int currentStateHash { get; private set; }

        public void SetTrigger(string name)
        {
            SetTrigger(StringToHash(name));
        }

        public void SetTrigger(int id)
        {
            _parameters[id] = true;
        }

        public void ResetTrigger(int id)
        {
            _parameters[id] = false;
        }

        public void SetBool(string name, bool value)
        {
            _parameters[StringToHash(name)] = value;
        }

        public void SetBool(int id, bool value)
        {
            _parameters[id] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) && (bool)value;
        }

        public void SetInteger(string name, int value)
        {
            _parameters[StringToHash(name)] = value;
        }

        public void SetInteger(int id, int value)
        {
            _parameters[id] = value;
        }

        public int GetInteger(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) ? (int)value : 0;
        }

        public void SetFloat(string name, float value)
        {
            _parameters[StringToHash(name)] = value;
        }

        public void SetFloat(int id, float value)
        {
            _parameters[id] = value;
        }

        public float GetFloat(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) ? (float)value : 0f;
        }

        /// <summary>
        /// Only records the hash. The layer and normalizedTime are ignored and nothing runs, while
        /// Unity starts the state on that layer.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            currentStateHash = StringToHash(stateName);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            currentStateHash = stateNameHash;
        }

        /// <summary>
        /// transitionDuration is ignored: the state is switched at once, where Unity blends into
        /// it.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration, int layer = -1)
        {
            Play(stateName, layer);
        }

        /// <summary>
        /// layerIndex is ignored, so every layer reports the one state, unlike Unity, which keeps
        /// one per layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(currentStateHash);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly int _hash;

        internal AnimatorStateInfo(int hash)
        {
            _hash = hash;
        }

        public int shortNameHash
        {
            get { return _hash; }
        }

        public int nameHash
        {
            get { return _hash; }
        }

        /// <summary>Nothing plays here: a state has always run to its end.</summary>
        public float normalizedTime
        {
            get { return 1f; }
        }

        public float length
        {
            get { return 0f; }
        }

    }

    public class Animation : Behaviour
    {
        /// <summary>Nothing plays here: an animation ends at once.</summary>
        public bool isPlaying
        {
            get { return false; }
        }

        public bool Play()
        {
            return true;
        }

        public void Rewind()
        {
        }

    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;

        public float duration { get; set; } = 1f;

        public float startDelay { get; set; }

        public Color startColor { get; set; } = Color.white;

        /// <summary>
        /// Never advances on its own, unlike Unity's, which moves on while the system plays.
        /// </summary>
        public float time { get; set; }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
        }

        public void Clear()
        {
        }
    }
}
