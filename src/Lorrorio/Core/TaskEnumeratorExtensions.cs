/*
 * Wraps a status sequence in a TaskEnumerator, so a sequence can be stepped as
 * sequence.ToTaskEnumerator().
 */
using System.Collections.Generic;

namespace Lorrorio.Core
{
    public static class TaskEnumeratorExtensions
    {
        public static TaskEnumerator ToTaskEnumerator(this IEnumerator<ITaskEnumeratorStatus> sequence)
        {
            return new TaskEnumerator(sequence);
        }
    }
}
