// The frame loop of the Unity stand-in: plays the part of Unity's player loop (Start, Update, coroutines,
// LateUpdate, end of frame, destruction). The host and the tests drive it; nothing else does.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EngineLoop
    {
        private struct PendingDestroy
        {
            public Object Target;
            public float At;
        }

        private static readonly List<PendingDestroy> Destroys = new List<PendingDestroy>();

        /// <summary>Advances one frame.</summary>
        public static void Step()
        {
            // No FixedUpdate or physics step runs in this loop, unlike Unity's player loop.
            Time.Advance();
            var behaviours = LiveBehaviours();
            foreach (var b in behaviours)
            {
                if (b._started || !b.isActiveAndEnabled) continue;
                b._started = true;
                var result = Messages.Call(b, "Start", null);
                if (result is System.Collections.IEnumerator routine && b.isActiveAndEnabled) b.StartCoroutine(routine);
            }
            foreach (var b in behaviours)
            {
                if (b._started && b.isActiveAndEnabled) Messages.Invoke(b, "Update", null);
            }
            foreach (var b in LiveBehaviours()) ResumeCoroutines(b, false);
            foreach (var b in behaviours)
            {
                if (b._started && b.isActiveAndEnabled) Messages.Invoke(b, "LateUpdate", null);
            }
            foreach (var b in LiveBehaviours()) ResumeCoroutines(b, true);
            // Pending destroys run last in this stub, after the end-of-frame coroutines; Unity
            // destroys after Update and before rendering, so before those coroutines.
            RunDestroys();
        }

        /// <summary>Runs frames until the condition holds or the cap is reached; true when it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Step();
            }
            return condition();
        }

        /// <summary>Runs a number of frames.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>Destroys every object (those that OnDestroy makes too) and resets time, the scene and the keys pressed, as a fresh start of the player.</summary>
        public static void Reset()
        {
            List<GameObject> roots;
            while ((roots = GameObject.All.Where(g => g.transform.parent == null).ToList()).Count > 0) roots.ForEach(DestroyNow);
            GameObject.All.Clear();
            Destroys.Clear();
            Time.Reset();
            SceneManagement.SceneManager.Reset();
            Input.Reset();
        }

        internal static void QueueDestroy(Object target, float at)
        {
            Destroys.Add(new PendingDestroy { Target = target, At = at });
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in GameObject.All.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go._components)
                {
                    if (c is MonoBehaviour mb && !mb._destroyed) list.Add(mb);
                }
            }
            return list;
        }

        private static void ResumeCoroutines(MonoBehaviour b, bool endOfFrame)
        {
            foreach (var c in b._coroutines.ToArray())
            {
                if (c.Ready(endOfFrame)) c.Resume();
            }
        }

        private static void RunDestroys()
        {
            foreach (var pending in Destroys.ToArray())
            {
                if (pending.At > Time.time) continue;
                Destroys.Remove(pending);
                DestroyNow(pending.Target);
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (ReferenceEquals(target, null) || target._destroyed) return;
            if (target is GameObject go)
            {
                foreach (var child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
                go.Deactivate();
                foreach (var c in go._components.ToArray()) DestroyComponent(c);
                var parent = go.transform._parent;
                if (parent != null) parent._children.Remove(go.transform);
                go.transform._parent = null;
                GameObject.All.Remove(go);
                go._destroyed = true;
            }
            else if (target is Transform t)
            {
                DestroyNow(t.gameObject);
            }
            else if (target is Component c)
            {
                c.OnDeactivated();
                DestroyComponent(c);
                c.gameObject._components.Remove(c);
            }
            else
            {
                target._destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c._destroyed) return;
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
            }
            if (c._awoken) Messages.Invoke(c, "OnDestroy", null);
            c._destroyed = true;
        }
    }
}
