namespace GalaSoft.MvvmLight.Helpers
{
    /// <summary>
    /// A non-generic view, so actions of any parameter type share one call.
    /// </summary>
    public interface IExecuteWithObject
    {
        /// <summary>
        /// Gets the target of this weak action, in other words 
        /// the parameter that should be passed to the ExecuteWithObject
        /// method. If this instance is static, this property returns null.
        /// </summary>
        object Target { get; }

        /// <summary>
        /// The parameter is an object, so the implementer casts it itself.
        /// </summary>
        void ExecuteWithObject(object parameter);

        /// <summary>
        /// In order to prevent issues when cleaning up the cache,
        /// this method allows to Mark the item for deletion.
        /// </summary>
        void MarkForDeletion();
    }
}
