namespace Lorrorio.ContentManager
{
    /// <summary>
    /// The downloads of one content update, taken together. Progress is the share of the bytes
    /// received, so it stays 0 for an update with nothing to download, which is done from the
    /// start.
    /// </summary>
    public class AggregateAssetDownloadRequest
    {
        public AggregateAssetDownloadRequest(long totalBytesToDownload)
        {
            TotalBytesToDownload = totalBytesToDownload;
            IsDone = totalBytesToDownload == 0;
        }

        public bool IsDone { get; internal set; }

        public float Progress
        {
            get { return TotalBytesToDownload > 0 ? (float)TotalBytesDownloaded / TotalBytesToDownload : 0f; }
        }

        public long TotalBytesDownloaded { get; internal set; }

        public long TotalBytesToDownload { get; private set; }

        /// <summary>
        /// Set, and IsDone with it, when the update cannot complete.
        /// </summary>
        public string Error { get; internal set; }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(Error); }
        }
    }
}
