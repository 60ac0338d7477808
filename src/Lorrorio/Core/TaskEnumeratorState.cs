namespace Lorrorio.Core
{
    /// <summary>
    /// Active is zero, so a default state reads as still running. Success, Error and Canceled are
    /// the outcomes.
    /// </summary>
    public enum TaskEnumeratorState
    {
        /// <summary>
        /// The taskenumerator is being runned
        /// </summary>
        Active,

        /// <summary>
        /// The task enumerator execution has succeed
        /// </summary>
        Success,

        /// <summary>
        /// The task enumerator execution has encountered an error
        /// </summary>
        Error,

        /// <summary>
        /// The task enumerator execution has been canceled
        /// </summary>
        Canceled
    }
}
