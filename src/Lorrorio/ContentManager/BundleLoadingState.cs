/*
 * States a bundle load can report: initializing, in progress, failure, success, or waiting.
 */
namespace Lorrorio.ContentManager
{
    public enum BundleLoadingState
    {
        Initializing,
        InProgress,
        Failure,
        Success,
        Waiting
    }
}
