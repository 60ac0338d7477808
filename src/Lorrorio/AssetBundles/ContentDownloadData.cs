/*
 * Download progress snapshot: a float progress value, plus the 64-bit byte counts expected and
 * already downloaded.
 */
using System;

namespace Lorrorio.AssetBundles
{
    public struct ContentDownloadData
    {
        public float Progress;

        public Int64 BytesToDownload;

        public Int64 BytesDownloaded;
    }
}
