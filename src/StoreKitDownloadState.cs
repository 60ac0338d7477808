public enum Threshold { Low, Medium, High }

/// <summary>
/// Purchased and Restored both need the client to complete the transaction. Deferred is still
/// pending.
/// </summary>
public enum StoreKitTransactionState
{
    Purchasing, // Transaction is being added to the server queue.
    Purchased, // Transaction is in queue, user has been charged.  Client should complete the transaction.
    Failed, // Transaction was cancelled or failed before being added to the server queue.
    Restored, // Transaction was restored from user's purchase history.  Client should complete the transaction.
    Deferred // The transaction is in the queue, but its final status is pending external action.
}

/// <summary>
/// Only Finished means the content arrived. Failed and Cancelled end without content.
/// </summary>
public enum StoreKitDownloadState
{
    Waiting,            // Content request is waiting in queue.
    Active,       // Content is being downloaded.
    Paused,              // Content download is paused.
    Finished,            // Content download has finished successfully.
    Failed,          // Content download has failed.
    Cancelled            // Content download has been cancelled.
}
