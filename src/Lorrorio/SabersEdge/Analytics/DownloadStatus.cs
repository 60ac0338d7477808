/*
 * Lists four download states, numbered 0 to 3 from DownloadStart.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum DownloadStatus
    {
        DownloadStart,
        DownloadDone,
        DownloadInterrupted,
        DownloadResumed
    }
}
