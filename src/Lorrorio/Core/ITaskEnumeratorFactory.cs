namespace Lorrorio.Core
{
    /// <summary>
    /// Implementers supply the TaskEnumerator for callers that need one.
    /// </summary>
    public interface ITaskEnumeratorFactory
    {
        /// <summary>
        /// Gets the task enumerator.
        /// </summary>
        /// <returns>The task enumerator.</returns>
        TaskEnumerator GetTaskEnumerator();
 
    }
}
