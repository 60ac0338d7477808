using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// A coroutine that does not need a MonoBehaviour of its own: it runs on a hidden runner that
    /// outlives scene loads. Starting runs the routine up to its first yield at once, as
    /// StartCoroutine does. Running turns false when the routine ends, throws (the exception is
    /// logged) or is stopped. Stop takes effect at once, even while a nested routine is waiting.
    /// </summary>
    public class Task
    {
        private readonly IEnumerator _routine;
        private Coroutine _coroutine;

        public Task(IEnumerator routine, bool autoStart = true)
        {
            if (routine == null)
            {
                throw new ArgumentNullException("routine");
            }

            _routine = routine;
            if (autoStart)
            {
                Start();
            }
        }

        public bool Running { get; private set; }

        /// <summary>
        /// Does nothing while running. A stopped task starts again from where it stopped.
        /// </summary>
        public void Start()
        {
            if (Running)
            {
                return;
            }

            Running = true;
            TaskRunner runner = TaskRunner.Instance;
            runner.Add(this);
            Coroutine coroutine = runner.StartCoroutine(Run());
            if (Running)
            {
                _coroutine = coroutine;
            }
        }

        public void Stop()
        {
            if (!Running)
            {
                return;
            }

            Finish();
        }

        private void Finish()
        {
            Running = false;
            Coroutine coroutine = _coroutine;
            _coroutine = null;

            TaskRunner runner = TaskRunner.Current;
            if (runner != null)
            {
                runner.Remove(this);
                if (coroutine != null)
                {
                    runner.StopCoroutine(coroutine);
                }
            }
        }

        /// <summary>
        /// Steps the routine and the routines it yields itself, so that an exception anywhere
        /// in them ends the task instead of leaving it running. Other yield values go to the
        /// runner, which waits on them as on any coroutine's.
        /// </summary>
        private IEnumerator Run()
        {
            Stack<IEnumerator> stack = new Stack<IEnumerator>();
            stack.Push(_routine);

            while (Running && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool hasNext;
                try
                {
                    hasNext = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }

                if (!Running)
                {
                    // Stopped from inside the routine.
                    yield break;
                }

                if (!hasNext)
                {
                    stack.Pop();
                    continue;
                }

                IEnumerator nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }

                yield return top.Current;
            }

            if (Running)
            {
                Finish();
            }
        }

        /// <summary>
        /// The hidden MonoBehaviour the tasks run on. A task still running when it is destroyed
        /// (as by a reset of the player) is marked stopped.
        /// </summary>
        private class TaskRunner : IndestructibleSingletonBehaviour<TaskRunner>
        {
            private static TaskRunner _current;
            private readonly List<Task> _tasks = new List<Task>();

            public static TaskRunner Current
            {
                get { return _current; }
            }

            protected override void OnSingletonAwake()
            {
                base.OnSingletonAwake();
                _current = this;
            }

            public void Add(Task task)
            {
                _tasks.Add(task);
            }

            public void Remove(Task task)
            {
                _tasks.Remove(task);
            }

            private void OnDestroy()
            {
                if (_current != this)
                {
                    return;
                }

                _current = null;
                foreach (Task task in _tasks.ToArray())
                {
                    task.Running = false;
                    task._coroutine = null;
                }
                _tasks.Clear();
            }
        }
    }
}
