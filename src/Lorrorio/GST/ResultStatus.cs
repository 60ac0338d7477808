namespace Lorrorio.GST
{
    /// <summary>
    /// Represents the result of an operation.
    /// </summary>
    public enum ResultStatus
    {
        /// <summary>
        /// The result was a success.
        /// </summary>
        Success,

        /// <summary>
        /// The result was a failure.
        /// </summary>
        Failure,

        /// <summary>
        /// The user cancelled the operation.
        /// </summary>
        UserCancelled,

        /// <summary>
        /// The Web Service returned a not logged in anymore error.
        /// </summary>
        NotLoggedIn
    }
}
