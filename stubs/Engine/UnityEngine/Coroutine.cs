// Stand-in for Unity's coroutines and yield instructions (Unity engine): Coroutine, WaitForSeconds,
// WaitForEndOfFrame, CustomYieldInstruction and AsyncOperation.
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        internal readonly IEnumerator _routine;
        internal string _methodName;
        internal bool _done;
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private object _waitingFor;
        private float _resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            _done = true;
            _owner._coroutines.Remove(this);
        }

        /// <summary>True when the instruction it waits on lets it go on now.</summary>
        internal bool Ready(bool endOfFrame)
        {
            if (_done) return false;
            var wait = _waitingFor;
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (wait == null) return true;
            if (wait is WaitForSeconds) return Time.time >= _resumeAt;
            if (wait is Coroutine c) return c._done;
            if (wait is AsyncOperation op) return op.isDone;
            if (wait is CustomYieldInstruction custom) return !custom.keepWaiting;
            return true;
        }

        /// <summary>Runs the routine to its next yield.</summary>
        internal void Resume()
        {
            while (!_done)
            {
                var top = _stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    _stack.Pop();
                    if (_stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                _waitingFor = current;
                if (current is WaitForSeconds seconds) _resumeAt = Time.time + seconds._seconds;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public float progress
        {
            // Only 0 or 1 here, where Unity also reports progress in between.
            get { return isDone ? 1f : 0f; }
        }

        public bool allowSceneActivation { get; set; }

        internal AsyncOperation(bool done)
        {
            isDone = done;
            allowSceneActivation = true;
        }
    }
}
