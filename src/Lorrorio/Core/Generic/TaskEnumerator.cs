using System.Collections.Generic;

namespace Lorrorio.Core.Generic
{
    /// <summary>
    /// A task enumerator for a sequence that produces a T, as a loader's Load returns.
    /// </summary>
    public class TaskEnumerator<T> : TaskEnumerator
    {
        public TaskEnumerator(IEnumerator<ITaskEnumeratorStatus> sequence)
            : base(sequence)
        {
        }
    }
}
