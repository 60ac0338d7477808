// Stand-in for Unity's Animator, Animation and ParticleSystem (Unity engine): nothing is animated or emitted;
// they hold the parameters, states and flags that the scripts set.
namespace UnityEngine
{
    using System.Collections.Generic;

    public class Animator : Behaviour
    {
        private Dictionary<int, object> _parameterValues = new Dictionary<int, object>();
        private Animator _parametersOwner;

        /// <summary>This animator's own parameters: a copy made by Instantiate starts from the original's
        /// values and no longer shares them.</summary>
        private Dictionary<int, object> _parameters
        {
            get
            {
                if (!ReferenceEquals(_parametersOwner, this))
                {
                    _parameterValues = new Dictionary<int, object>(_parameterValues);
                    _parametersOwner = this;
                }
                return _parameterValues;
            }
        }

        public float speed { get; set; } = 1f;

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

        public void ResetTrigger(string name)
        {
            ResetTrigger(StringToHash(name));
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

        public int GetInteger(string name)
        {
            return GetInteger(StringToHash(name));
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

        public float GetFloat(string name)
        {
            return GetFloat(StringToHash(name));
        }

        public float GetFloat(int id)
        {
            object value;
            return _parameters.TryGetValue(id, out value) ? (float)value : 0f;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            currentStateHash = StringToHash(stateName);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            currentStateHash = stateNameHash;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer = -1)
        {
            Play(stateName, layer);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(currentStateHash);
        }
    }

    public class RuntimeAnimatorController : Object
    {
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

        public float normalizedTime
        {
            get { return 1f; }
        }

        public float length
        {
            get { return 0f; }
        }

    }

    public class AnimationClip : Object
    {
        public float length { get; set; }

        public WrapMode wrapMode { get; set; }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationState
    {
        public string name { get; set; }

        public float speed { get; set; } = 1f;

        public float time { get; set; }

        public float normalizedTime { get; set; }

        public float length { get; set; }

        public WrapMode wrapMode { get; set; }

        public AnimationClip clip { get; set; }
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }

        public WrapMode wrapMode { get; set; }

        /// <summary>Nothing plays here: an animation ends at once.</summary>
        public bool isPlaying
        {
            get { return false; }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!_states.TryGetValue(name, out state))
                {
                    state = new AnimationState { name = name };
                    _states[name] = state;
                }
                return state;
            }
        }

        public bool Play()
        {
            return true;
        }

        public bool Play(string animation)
        {
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
        }

        public void Stop()
        {
        }

        public void Rewind()
        {
            foreach (var state in _states.Values) state.time = 0f;
        }

        public void Stop(string name)
        {
        }

    }

    public class ParticleSystem : Component
    {
        private bool _playing;

        public bool isPlaying
        {
            get { return _playing; }
        }

        public bool enableEmission { get; set; } = true;

        public bool loop { get; set; }

        public float duration { get; set; } = 1f;

        public float startDelay { get; set; }

        public Color startColor { get; set; } = Color.white;

        public float time { get; set; }

        public void Play()
        {
            Play(true);
        }

        public void Play(bool withChildren)
        {
            _playing = true;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p._playing = true;
        }

        public void Stop()
        {
            Stop(true);
        }

        public void Stop(bool withChildren)
        {
            _playing = false;
            if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p._playing = false;
        }

        public void Clear()
        {
        }

        public bool IsAlive()
        {
            return _playing;
        }

        public bool IsAlive(bool withChildren)
        {
            return _playing;
        }
    }
}
