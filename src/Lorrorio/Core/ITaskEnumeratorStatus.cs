namespace Lorrorio.Core
{
    /// <summary>
    /// What a task sequence reports at each step: still Active, or how it ended.
    /// </summary>
    public interface ITaskEnumeratorStatus
    {
        TaskEnumeratorState State { get; }

        /// <summary>
        /// Set only when State is Error.
        /// </summary>
        string Error { get; }
    }
}
